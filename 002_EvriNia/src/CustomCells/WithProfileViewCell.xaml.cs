/*
 * Code-behind for a list cell whose layout is defined in its XAML markup.
 */
using Xamarin.Forms;

namespace EvriNia.CustomCells
{
    public partial class WithProfileViewCell : ViewCell
    {
        public WithProfileViewCell()
        {
            InitializeComponent();
        }
    }
}
