/*
 * Code-behind for a Xamarin.Forms content page built from its markup.
 */
using Xamarin.Forms;

namespace EvriNia.Views
{
    public partial class InitialPage : ContentPage
    {
        public InitialPage()
        {
            // Builds the page's controls from markup before anything touches them.
            InitializeComponent();
        }
    }
}
