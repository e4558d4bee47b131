using Xamarin.Forms;

namespace EvriNia.Views
{
    /// <summary>
    /// Navigation without navigation bar
    /// </summary>
    /// 
    class CYRORIXNavigationPage : NavigationPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        public CYRORIXNavigationPage()

        {

            //Navigation bar removed
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
