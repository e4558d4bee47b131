/*
 * Code-behind for a Xamarin.Forms page whose constructor only builds its XAML-defined layout.
 */
using Xamarin.Forms;

using EvriNia.Utilities;

namespace EvriNia.Views
{
    public partial class PrivacyPage : ContentPage
    {
        public PrivacyPage()
        {
            InitializeComponent();
        }
    }
}
