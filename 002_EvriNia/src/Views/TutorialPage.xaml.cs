/*
 * Runs a tutorial screen on a blue gradient background, with separate layouts per platform. On iOS
 * it shows a five-step carousel. The description label and indicator image follow the step index
 * in count, and ChangeImage swaps the current step's image to later frames every 1.5 seconds until
 * endOfPage is set. On Android the carousel and indicator are hidden and disabled, and a static
 * body is shown. Taps advance the carousel until the fifth step, where the view model's next
 * command runs. The back button is handed to the view model.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.ViewModels;
using EvriNia.Utilities;
using System.Threading.Tasks;
using EvriNia.Controls;
using FFImageLoading.Forms;
namespace EvriNia.Views
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class TutorialPage : GradientContentPage
    {
        /// <summary>
        /// Current step index from 0 to 4. It is set from the carousel position in Positiontapped,
        /// incremented by Tutorialtapped, and read by SetiOSControls and SelectiOSImage.
        /// </summary>
        private int count;
        /// <summary>
        /// Stays true until the first position change or tap, so the first tap moves to position 1
        /// instead of incrementing count.
        /// </summary>
        private bool firstLaunch;
        public bool FirstLaunch { get { return firstLaunch; } set { firstLaunch = value; } }
        /// <summary>
        /// Set once the current step's last frame is showing, which stops the recursive ChangeImage
        /// loop. Positiontapped clears it on each position change.
        /// </summary>
        private bool endOfPage;
        public TutorialPage ()
		{
            
            InitializeComponent ();                   
            StartColor = Color.FromHex ("#47aeff");
            EndColor = Color.FromHex ("#deecff");
            NavigationPage.SetHasNavigationBar (this, false);
            FirstLaunch = true;
            // iOS shows the carousel with only the first description label visible. Other
            // platforms hide and disable the carousel, hide the indicator and show bodyAndroid
            // instead.
            if (Device.RuntimePlatform == "iOS") {
                this.iOSDesc1.IsVisible = true;
                this.iOSDesc2.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = this.bodyAndroid.IsVisible = false;
                CarousalPage.IsVisible = true;         
            } else {
                CarousalPage.IsVisible = false;
                CarousalPage.IsEnabled = false;
                bodyAndroid.IsVisible = true;
                iOSDesc1.IsVisible = iOSDesc2.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = false;
                this.pageIndigator.IsVisible = false;
            }
            // Both buttons start hidden, and only SetiOSControls shows avantiButton, on step 4.
            this.settingsButton.IsVisible = false;
            this.avantiButton.IsVisible = false;
            this.SetControls ();
        }
        private void SetControls(){
            // Only Android text sizes are adjusted.
            if (Device.RuntimePlatform == Device.Android) {
                this.TextDescrAndroid1.FontSize = FontSizeProvider.LargeFont;
                this.TextDescrAndroid2.FontSize = FontSizeProvider.LargeFont;
            }
        }
        /// <summary>
        /// Returning true consumes the hardware back press, so the default pop is skipped and
        /// navigation is left to the view model's command.
        /// </summary>
        protected override bool OnBackButtonPressed() {
            ((TutorialPageViewModel)this.BindingContext).NavigateBackCommand.Execute();
            return true;
        }
        protected async override void OnAppearing() {           
            var pages = Navigation.NavigationStack.ToList();           
            var count = pages.Count;
            // Removes the page just below the top of the stack unless it is another TutorialPage,
            // so going back skips it. For example, the stack [A, B, Tutorial] becomes [A,
            // Tutorial].
            if (pages.Count >=2 && !(pages[count - 2] is TutorialPage))
                Navigation.RemovePage(pages[count - 2]);
            ((TutorialPageViewModel)this.BindingContext).EventFired = false;
            base.OnAppearing();
            
            if (Device.RuntimePlatform == "iOS") {               
                // Waits a second before starting the frame loop on the carousel.
                await Task.Delay (1000);
                await ChangeImage (CarousalPage);
            }
        }
        protected override void OnDisappearing ()
        {                                      
            base.OnDisappearing();
        }
        async void Positiontapped(object sender, System.EventArgs e)
        {
            // The new carousel position becomes count, and clearing endOfPage lets a fresh
            // ChangeImage loop run.
            var position = (sender as CarouselView).Position;
            this.count = position;
            this.endOfPage = false;
            if (this.FirstLaunch)
                this.FirstLaunch = false;
            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt (0).ImageSource = "step011.png";
            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt (1).ImageSource = "step021.png";
            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt (2).ImageSource = "step031.png";
            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt (3).ImageSource = "step041.png";
            (this.BindingContext as TutorialPageViewModel).Pages.ElementAt (4).ImageSource = "step051.png";
            // All five step images were just reset to their first frames, so revisiting a step
            // replays its sequence. On iOS the labels and indicator then follow count, while other
            // platforms only reset the indicator.
            if (Device.RuntimePlatform == "iOS") {
                this.settingsButton.IsVisible = false;
                SetiOSControls (sender);
            } else {
                this.avantiButton.IsVisible = false;
                this.pageIndigator.Source = "Picture1.png";
            }
            await ChangeImage (sender as CarouselView);

        }
        /// <summary>
        /// Shows the one description label and the indicator picture that match count. Values
        /// outside 0 to 4 change nothing.
        /// </summary>
        private void SetiOSControls(object sender)
        {
            if (count == 0) {
                this.iOSDesc1.IsVisible = true;
                this.iOSDesc2.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = false;                
                this.avantiButton.IsVisible = false;
                this.pageIndigator.Source = "Picture1.png";
            }                
            if (count == 1) {
                this.iOSDesc2.IsVisible = true;
                iOSDesc1.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = false;
                this.avantiButton.IsVisible = false;
                pageIndigator.Source = "Picture2.png";
            }
            if (count == 2) {
                iOSDesc3.IsVisible = true;
                iOSDesc2.IsVisible = iOSDesc1.IsVisible = iOSDesc4.IsVisible = iOSDesc5.IsVisible = false;
                this.avantiButton.IsVisible = false;
                pageIndigator.Source = "Picture3.png";
            }
            if (count == 3) {
                iOSDesc4.IsVisible = true;
                iOSDesc2.IsVisible = iOSDesc1.IsVisible = iOSDesc3.IsVisible = iOSDesc5.IsVisible = false;
                this.avantiButton.IsVisible = false;
                this.pageIndigator.Source = "Picture4.png";
            }
            if (count == 4) {
                iOSDesc5.IsVisible = true;
                iOSDesc2.IsVisible = iOSDesc1.IsVisible = iOSDesc3.IsVisible = iOSDesc4.IsVisible = false;
                avantiButton.IsVisible = true;
                pageIndigator.Source = "Picture5.png";
            }            
        }
        /// <summary>
        /// Gets the item at the carousel's current position from ItemsSource cast to TutorialModel.
        /// ElementAt throws if Position is past the end.
        /// </summary>
        private static TutorialModel CurrentModel(CarouselView carouselView)
        {
            return carouselView.ItemsSource.Cast<TutorialModel>().ElementAt(carouselView.Position);
        }
        private async Task ChangeImage(CarouselView carouselView)
        {
            // The delay runs before every frame change, including the first.
            await Task.Delay (1500);
            if (carouselView == null || carouselView.ItemsSource == null)
                return;
            var fileName = CurrentModel(carouselView).ImageSource;
            if (Device.RuntimePlatform == Device.iOS) {
                SelectiOSImage (carouselView, fileName);
            }
            // Recursion continues at 1.5-second intervals until SelectiOSImage sets endOfPage. For
            // step 0, step011 becomes step012, then step013, and the loop stops. Steps 1 to 4 have
            // two frames, so they stop after one change.
            if (!endOfPage) {
                await ChangeImage (carouselView);
            }
        }

        private void SelectiOSImage (CarouselView carouselView,string fileName)
        {
            // fileName is the image read before this call. If it doesn't match the expected frame
            // for count, nothing changes and endOfPage stays false, so the loop keeps checking.
            if (count == 0) {
                if (fileName.Equals ("step011.png")) {                    
                    CurrentModel(carouselView).ImageSource = "step012.png";
                }else if (fileName.Equals ("step012.png")) {
                    CurrentModel(carouselView).ImageSource = "step013.png";
                    this.endOfPage = true;
                }
            } else if (count == 1) {
                if (fileName.Equals ("step021.png")) {
                    CurrentModel(carouselView).ImageSource = "step022.png";
                    this.endOfPage = true;
                }
            } else if (count == 2) {
                if (fileName.Equals ("step031.png")) {
                    CurrentModel(carouselView).ImageSource = "step032.png";
                    this.endOfPage = true;
                }
            } else if (count == 3) {
                if (fileName.Equals ("step041.png")) {
                    CurrentModel(carouselView).ImageSource = "step042.png";
                    this.endOfPage = true;
                }
            } else if (count == 4) {
                if (fileName.Equals ("step051.png")) {
                    CurrentModel(carouselView).ImageSource = "step052.png";
                    this.endOfPage = true;
                }
            }
            
        } 
        private void Tutorialtapped(object sender,EventArgs e) {          
            if (this.FirstLaunch) {
                this.count = 0;
                // The first tap sets Position to 1 but leaves count at 0.
                this.CarousalPage.Position = this.count + 1;
                this.FirstLaunch = false;
            } else {
                // For example, count 3 becomes 4 and Position is set to 4. The next tap makes
                // count 5, leaves Position at 4 and runs NextMobileCommand. Taps after that, with
                // count at 6 or more, do nothing.
                count++;
                if (count < 6) {
                    if (this.CarousalPage.Position< 4)
                        this.CarousalPage.Position = count;                    
                    if (count == 5) {
                        (this.BindingContext as TutorialPageViewModel).NextMobileCommand.Execute ();
                    }
                }
            }
        }
    }
}
