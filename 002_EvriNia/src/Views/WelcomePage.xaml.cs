/*
 * Hides the navigation bar and, each time the page appears, sets the view model's EventFired flag
 * to false and removes pages beneath it from the navigation stack.
 */
using System.Linq;
using EvriNia.ViewModels;
using Xamarin.Forms;



namespace EvriNia.Views
{
    public partial class WelcomePage : ContentPage
    {
        public WelcomePage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((WelcomePageViewModel)BindingContext).EventFired = false;

            // The copy lets pages be removed mid-loop; count is taken before any removal, so a
            // stack of three or more loses every lower page, while a two-page stack keeps a lower
            // WelcomePage.
            var listofPages = Navigation.NavigationStack.ToList();
            var count = Navigation.NavigationStack.Count;
            // The last entry, the top page, is never removed.
            for (var n = 0; n < listofPages.Count - 1; n++)
            {
                var page = listofPages[n];


                if (!(page is WelcomePage) || count > 2)
                    Navigation.RemovePage(page);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
