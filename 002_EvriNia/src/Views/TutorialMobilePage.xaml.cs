/*
 * Runs a five-step tutorial carousel with animated step images. On appearing it drops the page
 * just below it from the navigation stack unless that page is another TutorialMobilePage. After a
 * delay it starts a loop that swaps the current step's image through a fixed frame sequence every
 * 1.5 seconds until that step's last frame is reached. Swipes (Positiontapped) sync count to the
 * carousel, rewind every step's image to its first frame, update the iOS captions and buttons, and
 * restart the loop. Taps (Tutorialtapped) move the carousel forward and finally run the view
 * model's next command. The handlers share count, endOfPage and FirstLaunch.
 */
using Prism.Mvvm;
using System;
using System.Threading.Tasks;
using EvriNia.Controls;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TutorialMobilePage : GradientContentPage
    {
        /// <summary>
        /// Index of the current step, 0 to 4. Positiontapped copies it from the carousel position
        /// and Tutorialtapped increments it. SetiOSControls and SelectiOSImage branch on it.
        /// </summary>
        int count;
        /// <summary>
        /// True until the first swipe or tap. While it is true, a tap moves the carousel to
        /// position 1 instead of incrementing count.
        /// </summary>
        public bool FirstLaunch { get; set; }
        /// <summary>
        /// Set by SelectiOSImage when the current step reaches its last frame, which ends the
        /// ChangeImage loop. Each swipe clears it.
        /// </summary>
        bool endOfPage;

        public TutorialMobilePage()
        {
            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            FirstLaunch = true;
            SizeController();

            // On iOS the first step's caption starts visible. On other platforms every iOS caption
            // stays hidden.
            if (Device.RuntimePlatform == "iOS")
            {
                iOSDesc1.IsVisible = true;
                iOSDesc2.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = false;
            }
            else
            {
                iOSDesc1.IsVisible = iOSDesc2.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = false;
            }
            // On iOS, SetiOSControls later shows avantiButton only on step 4. No code here shows
            // settingsButton again.
            settingsButton.IsVisible = false;
            avantiButton.IsVisible = false;
        }


        /// <summary>
        /// Sizes the close button from ImageSizeProvider. Only on Android it also sets the font
        /// size of the two Android description labels.
        /// </summary>
        private void SizeController()
        {
            BtnBack.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnBack.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnBack.Margin = ImageSizeProvider.SetMarginCloseButton();

            if (Device.RuntimePlatform == "Android")
            {
                TextDescrAndroid1.FontSize = FontSizeProvider.MediumFont;
                TextDescrAndroid2.FontSize = FontSizeProvider.MediumFont;

            }
        }
        /// <summary>
        /// Runs the view model's back command and, on Android, also sends the
        /// "CloseSubscriptionPage" message. Returning true tells Xamarin.Forms the press was
        /// handled, so no default back navigation runs.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            (BindingContext as TutorialPageViewModel).NavigateBackCommand.Execute();
            if (Device.RuntimePlatform.Equals("Android"))
            {
                MessagingCenter.Send(this, "CloseSubscriptionPage");
            }
            return true;
        }

        protected override async void OnAppearing()
        {
            // Example: with the stack [A, B, Tutorial], size is 3 and pop[1] is B, so B is
            // removed. Going back from this page then skips B. If pop[1] is another
            // TutorialMobilePage, it stays.
            var pop = Navigation.NavigationStack.ToList();
            var size = pop.Count;

            if (pop.Count >= 2 && !(pop[size - 2] is TutorialMobilePage))
            {
                Navigation.RemovePage(pop[size - 2]);
            }
            (BindingContext as TutorialPageViewModel).EventFired = false;
            base.OnAppearing();

            //必ず1秒待つ
            await Task.Delay(1000);
            // Starts the frame loop on the carousel. OnAppearing is async void, so the loop runs
            // on without blocking the caller.
            await ChangeImage(CarousalPage);
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Handler that receives the CarouselView as sender and reads its position into count.
        /// </summary>
        async void Positiontapped(object sender, EventArgs e)
        {
            int position = (sender as CarouselView).Position;
            count = position;

            // Cleared so the loop started below can animate the newly shown step.
            endOfPage = false;

            if (FirstLaunch)
            {
                FirstLaunch = false;
            }

            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt(0).ImageSource = "MobileStep011.png";
            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt(1).ImageSource = "MobileStep021.png";
            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt(2).ImageSource = "MobileStep031.png";
            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt(3).ImageSource = "MobileStep041.png";
            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt(4).ImageSource = "MobileStep051.png";

            // The five assignments above need at least five pages. They rewind every step to its
            // first frame, so revisiting a step replays its animation.
            if (Device.RuntimePlatform == "iOS")
            {
                settingsButton.IsVisible = false;
                SetiOSControls(sender);
            }
            else
            {
                avantiButton.IsVisible = false;
            }

            // Starts a fresh ChangeImage loop for the new step. Any loop still running reads the
            // same shared count and endOfPage.
            await ChangeImage(sender as CarouselView);
        }

        /// <summary>
        /// Shows only the caption matching count, sets the matching page-indicator image, and shows
        /// avantiButton only on step 4. A count outside 0 to 4 changes nothing.
        /// </summary>
        void SetiOSControls(object sender)
        {
            if (count == 0)
            {
                iOSDesc1.IsVisible = true;
                iOSDesc2.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = false;
                avantiButton.IsVisible = false;
                pageIndigator.Source = "Picture1.png";
            }
            if (count == 1)
            {
                iOSDesc2.IsVisible = true;
                iOSDesc1.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = false;
                avantiButton.IsVisible = false;
                pageIndigator.Source = "Picture2.png";
            }

            if (count == 2)
            {
                iOSDesc3.IsVisible = true;
                iOSDesc1.IsVisible = iOSDesc2.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = false;
                avantiButton.IsVisible = false;
                pageIndigator.Source = "Picture3.png";
            }
            if (count == 3)
            {
                iOSDesc4.IsVisible = true;
                iOSDesc1.IsVisible = iOSDesc2.IsVisible = iOSDesc3.IsVisible = iOSDesc5.IsVisible = false;
                avantiButton.IsVisible = false;
                pageIndigator.Source = "Picture4.png";
            }
            if (count == 4)
            {
                iOSDesc5.IsVisible = true;
                iOSDesc1.IsVisible = iOSDesc2.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = false;
                avantiButton.IsVisible = true;
                pageIndigator.Source = "Picture5.png";
            }
        }

        /// <summary>
        /// Example for step 0 starting at MobileStep011: after 1.5 s it shows 012, and after 3 s it
        /// shows 013 and sets endOfPage, so no further call follows. A null carousel or ItemsSource
        /// ends the loop at once.
        /// </summary>
        async Task ChangeImage(CarouselView carouselView)
        {
            await Task.Delay(1500);

            if (carouselView == null || carouselView.ItemsSource == null)
            {
                return;
            }
         
            var fileName = CurrentModel(carouselView).ImageSource;

            // On Android SelectiOSImage is skipped, so nothing here sets endOfPage and the loop
            // keeps repeating every 1.5 s.
            if (Device.RuntimePlatform != "Android")
            {
                SelectiOSImage(carouselView, fileName);
            }
            if (!endOfPage)
            {
                await ChangeImage(carouselView);
            }
        }

        /// <summary>
        /// Casts the items to TutorialModel and takes the one at Position. ElementAtOrDefault gives
        /// null when Position is past the end.
        /// </summary>
        private static TutorialModel CurrentModel(CarouselView carouselView)
        {
            return carouselView.ItemsSource.Cast<TutorialModel>().ElementAtOrDefault(carouselView.Position);
        }

        /// <summary>
        /// Steps 0 and 2 run three frames and steps 1, 3 and 4 run two. A file name outside the
        /// current step's sequence changes nothing and leaves endOfPage as it was.
        /// </summary>
        void SelectiOSImage(CarouselView carouselView, string fileName)
        {
            if (count == 0)
            {
                if (fileName.Equals("MobileStep011.png"))
                {
                    CurrentModel(carouselView).ImageSource = "MobileStep012.png";
                }
                else if (fileName.Equals("MobileStep012.png"))
                {
                    CurrentModel(carouselView).ImageSource = "MobileStep013.png";
                    endOfPage = true;
                }
            }
            else if (count == 1)
            {
                if (fileName.Equals("MobileStep021.png"))
                {
                    CurrentModel(carouselView).ImageSource = "MobileStep022.png";
                    endOfPage = true;
                }
            }
            else if (count == 2)
            {
                if (fileName.Equals("MobileStep031.png"))
                {
                    CurrentModel(carouselView).ImageSource = "MobileStep032.png";
                }
                else if (fileName.Equals("MobileStep032.png"))
                {
                    CurrentModel(carouselView).ImageSource = "MobileStep033.png";
                    endOfPage = true;
                }
            }
            else if (count == 3)
            {
                if (fileName.Equals("MobileStep041.png"))
                {
                    CurrentModel(carouselView).ImageSource = "MobileStep042.png";
                    endOfPage = true;
                }
            }
            else if (count == 4)
            {
                if (fileName.Equals("MobileStep051.png"))
                {
                    CurrentModel(carouselView).ImageSource = "MobileStep052.png";
                    endOfPage = true;
                }
            }
        }
        /// <summary>
        /// First tap: count stays 0 and the carousel goes to position 1. Each later tap increments
        /// count and, while Position is below 4, moves the carousel to count. When count reaches 5
        /// the next command runs, and taps after that do nothing.
        /// </summary>
        void Tutorialtapped(object sender, EventArgs e)
        {
            if (FirstLaunch)
            {
                count = 0;
                CarousalPage.Position = count + 1;
                FirstLaunch = false;
            }
            else
            {
                count++;
                if (count < 6)
                {
                    // Position 4 is the last step, so the carousel is never pushed past it.
                    if (CarousalPage.Position < 4)
                    {
                        CarousalPage.Position = count;
                    }
                    if (count == 5)
                    {
                        (BindingContext as TutorialPageViewModel).NextMobileCommand.Execute();
                    }
                }
            }
        }
    }
}
