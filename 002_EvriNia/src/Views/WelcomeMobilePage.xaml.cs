/*
 * Code-behind for a Xamarin.Forms welcome page: it hides the navigation bar and sizes the image
 * and buttons from utility providers, and each time the page appears it resets the view model's
 * EventFired flag and removes earlier pages from the navigation stack.
 */
using System.Linq;
using Prism.Mvvm;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class WelcomeMobilePage : ContentPage
    {
        public WelcomeMobilePage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            SetControls();
        }

        private void SetControls()
        {
            CiaoImage.HeightRequest = Utilities.ImageSizeProvider.SetCiaoImageExtraLargeHeight();
            // Width takes the height value too, so the image is square.
            CiaoImage.WidthRequest = Utilities.ImageSizeProvider.SetCiaoImageExtraLargeHeight();
            
            BtnCreateProfile.FontSize = Utilities.FontSizeProvider.SmallFont;
            BtnCreateProfileShadow.FontSize = Utilities.FontSizeProvider.SmallFont;
            // The shadow copies the button's text so both layers show the same label.
            BtnCreateProfileShadow.Text = BtnCreateProfile.Text;

            BtnCancel.FontSize = Utilities.FontSizeProvider.SmallFont;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((WelcomePageViewModel)BindingContext).EventFired = false;

            // The stack is copied to a list first because RemovePage changes the live stack during
            // the loop.
            var myPages = Navigation.NavigationStack.ToList();
            // The count is read once, before any removal, so the condition below always sees the
            // original stack size.
            var myNumberOfPages = Navigation.NavigationStack.Count;
            // The loop stops before the last entry, which is the page now appearing.
            for (int i = 0; i < myPages.Count - 1; i++)
            {
                // With stack [A, Welcome, Welcome] (count 3), both A and the lower Welcome are
                // removed; with [Welcome, Welcome] (count 2), nothing is removed.
                if (myPages[i] is WelcomeMobilePage == false || myNumberOfPages > 2)
                {
                    Navigation.RemovePage(myPages[i]);
                }
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
