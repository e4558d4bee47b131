using System.Linq;
using Prism.Mvvm;
using EvriNia.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SleepMobilePage : ContentPage
    {
        public SleepMobilePage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            SizeController();
        }

       
        private void SizeController()
        {



            ImgParent.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            ImgParent.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            ImgParent.Margin = ImageSizeProvider.SetMarginCloseButton();
            ImgProfile.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            ImgProfile.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            // The profile image takes the parent button's right margin as its left margin, so the
            // two buttons sit mirrored.
            ImgProfile.Margin = new Thickness(ImgParent.Margin.Right, ImgParent.Margin.Top, 0, 0);

            this.txttitle1.FontSize = FontSizeProvider.LargeFont;
            this.txttitle2.FontSize = FontSizeProvider.ExtraLargeFont;
            this.txttitle3.FontSize = FontSizeProvider.LargeFont;
            this.txttitle4.FontSize = FontSizeProvider.ExtraLargeFont;
            this.txttitle5.FontSize = FontSizeProvider.LargeFont;
            this.txttitle6.FontSize = FontSizeProvider.LargeFont;

        }


        protected override void OnAppearing()
        {
            base.OnAppearing();

            

            // This runs on every appearance, so portrait is locked again after returning from a
            // page that allowed landscape.
            MessagingCenter.Send<SleepMobilePage>(this, "AllowLandscapeModeFalse");


            if (Device.RuntimePlatform == "iOS")
            {
                // IOS has problems with the SubscriberChanged event after subscription. 
                // This tell the PageModel to subscribe agagin. This is disabled for android
                // beacuse in Android it casues registration to the events twice.
                ((ViewModels.SleepPageViewModel)BindingContext).Subscribe();
            }

            // The stack is copied first because RemovePage changes NavigationStack while the loop
            // runs. The count is read once, before any removal.
            var allPages = Navigation.NavigationStack.ToList();
            var count = Navigation.NavigationStack.Count;

            // Stopping at Count - 1 leaves the top page, the one now appearing, in place.
            for (int i = 0; i < allPages.Count - 1; i++)
            {
                if (allPages[i] is SleepMobilePage && count <= 2)
                {
                    //don't remove this page if no more existis in the stack, we don't want to navigate to an empty page
                }
                else
                {
                    // Every page below the top is removed, so this page ends up as the stack's
                    // only entry. When this page is itself lower in a stack of two, it is kept, so
                    // the stack is never left without it.
                    Navigation.RemovePage(allPages[i]);
                }
            }

        }


    }
}
