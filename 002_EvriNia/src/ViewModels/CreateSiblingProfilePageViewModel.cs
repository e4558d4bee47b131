using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Asked after a profile is created: yes opens the creation of another profile, no goes to the
    /// profile picker.
    /// </summary>
    public class CreateSiblingProfilePageViewModel : BaseViewModel
    {
        /// <summary>
        /// Set by the first answer so that further taps navigate nowhere; only Subscribe clears it.
        /// </summary>
        private bool eventFired;
        private bool isVisible;
        private int widthRequest;
        private int heightRequest;

        /// <summary>
        /// Visibility and size of the offline overlay.
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set { SetProperty(ref isVisible, value); }
        }

        public int WidthRequest
        {
            get { return widthRequest; }
            set { SetProperty(ref widthRequest, value); }
        }

        public int HeightRequest
        {
            get { return heightRequest; }
            set { SetProperty(ref heightRequest, value); }
        }

        public DelegateCommand YesCommand { get; set; }

        public DelegateCommand NoCommand { get; set; }

        public CreateSiblingProfilePageViewModel(INavigationService navigationService) : base(navigationService)
        {
            YesCommand = new DelegateCommand(Yes);
            NoCommand = new DelegateCommand(No);
            // The overlay starts hidden and with no size.
            HeightRequest = 0;
            WidthRequest = 0;
            IsVisible = false;
        }

        public void Subscribe()
        {
            eventFired = false;
        }

        private void Yes()
        {
            // Without this guard a double tap, or the back key right after a tap, would push a
            // second page.
            if (!eventFired)
            {
                eventFired = true;
                // PREVIOUSPAGE tells the next page that it was opened from here.
                NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.CREATESIBLINGPROFILE_PAGE }
                });
            }
        }

        /// <summary>
        /// Also run by the back key.
        /// </summary>
        public void No()
        {
            if (!eventFired)
            {
                eventFired = true;
                NavigateToPage(Constants.WHOAREYOUPROFILE_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.CREATESIBLINGPROFILE_PAGE }
                });
            }
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            // On iOS the flag is not cleared here, so it keeps the value set by the last answer.
            if (Device.RuntimePlatform != Device.iOS)
            {
                Subscribe();
            }
        }
    }
}
