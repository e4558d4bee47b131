using Xamarin.Forms;

namespace EvriNia.Views
{
    /// <summary>
    /// Navigation without navigation bar
    /// </summary>
    /// 
    class TIMNavigationPage : NavigationPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        public TIMNavigationPage()

        {

            //Navigation bar removed
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
