/*
 * Code-behind for a list cell whose layout is defined in its XAML markup.
 */
using Xamarin.Forms;

namespace EvriNia.CustomCells
{
    public partial class WithoutProfileViewCell : ViewCell
    {
        public WithoutProfileViewCell()
        {
            InitializeComponent();
        }
    }
}
