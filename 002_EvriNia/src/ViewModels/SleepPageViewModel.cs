/*
 * Builds the sleep screen's state in the constructor. It picks the current profile's image or a
 * default, chooses a day or night background from the hour, and computes the hours and minutes
 * until wake-up from the saved usage times. Subscribe clears the shared eventFired flag and
 * recomputes the countdown. OnNavigatedTo calls Subscribe on every platform except iOS. Both
 * navigation commands check eventFired, so only the first tap after a reset navigates, and each
 * one reports a page change with the sleep page as the previous page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Sleep screen shown when the profile's daily time is used up: how long until the usage is
    /// counted afresh ("Tra Hours ore Min min mi sveglierò"), the profile's image, and the ways on
    /// to the profile picker or the parent area.
    /// </summary>
    public class SleepPageViewModel : BaseViewModel
    {
        private readonly IVisualStudioAppCenterService azureService;
        /// <summary>
        /// Shared guard of both commands. Only Subscribe resets it.
        /// </summary>
        private bool eventFired;
        private Color backgroundColor;
        private string backgroundImage;
        private string hours;
        private string min;
        private string profileImage;
        private bool isVisible;
        private int widthRequest;
        private int heightRequest;

        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { SetProperty(ref backgroundColor, value); }
        }

        public string BackgroundImage
        {
            get { return backgroundImage; }
            set { SetProperty(ref backgroundImage, value); }
        }

        public string Hours
        {
            get { return hours; }
            set { SetProperty(ref hours, value); }
        }

        public string Min
        {
            get { return min; }
            set { SetProperty(ref min, value); }
        }

        public string ProfileImage
        {
            get { return profileImage; }
            set { SetProperty(ref profileImage, value); }
        }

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

        public DelegateCommand ProfilePageCommand { get; set; }

        public DelegateCommand ParentPageCommand { get; set; }

        public SleepPageViewModel(INavigationService navigationService, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            this.azureService = azureService;
            ProfilePageCommand = new DelegateCommand(NavigateToProfilePage);
            ParentPageCommand = new DelegateCommand(NavigateToParentArea);
            // The offline overlay starts hidden and with zero size.
            HeightRequest = 0;
            WidthRequest = 0;
            IsVisible = false;

            // Profiles may be null. In that case, as with an unmatched id or an empty image, the
            // default sleep image is shown.
            var profile = AppContext.Profiles?.FirstOrDefault(p => p.ID == AppContext.ProfileId);
            ProfileImage = profile == null || string.IsNullOrEmpty(profile.Image) ? Constants.SLEEPPROFILE_IMAGE : profile.Image;

            // Day runs from 08:00 to 19:59, as on the other pages.
            if (DateTime.Now.Hour < 20 && DateTime.Now.Hour >= 8)
            {
                BackgroundColor = Color.FromHex("#4CB0FE");
                BackgroundImage = "sun.png";
            }
            else
            {
                BackgroundColor = Color.FromHex("#02488F");
                BackgroundImage = "moon.png";
            }
            // Computes the countdown once at construction. Subscribe refreshes it on later visits.
            SetWakeUpTime();
        }

        /// <summary>
        /// SleepUtil clears the usage of a profile once its last update is from an earlier day, so
        /// the profile wakes up at the midnight after that update.
        /// </summary>
        private void SetWakeUpTime()
        {
            // Without a saved entry for this profile, the last update counts as now, so the wait
            // runs to the coming midnight.
            DateTime lastUpdate = DateTime.Now;
            Dictionary<string, UsageDetails> usage = new SaveAndLoadService().LoadUsesTimeJsonAsync();
            // Saved usage is keyed by the profile id as a string.
            string profileId = Convert.ToString(AppContext.ProfileId);
            if (usage != null && usage.ContainsKey(profileId))
            {
                lastUpdate = usage[profileId].LastUpdatedTime;
            }
            // Example: a last update at 21:30 on day D, read at 22:15 on D, gives midnight of D+1
            // minus 22:15, which is 1 h 45 min. An update from an earlier day gives a negative
            // span, which is clamped to zero.
            TimeSpan remaining = lastUpdate.Date.AddDays(1) - DateTime.Now;
            if (remaining < TimeSpan.Zero)
            {
                remaining = TimeSpan.Zero;
            }
            // TotalHours is truncated, so 1.75 hours shows 1 and Min shows 45. Minutes is only the
            // part below the hour, and it is not zero-padded, so 5 minutes shows "5".
            Hours = ((int)remaining.TotalHours).ToString();
            Min = remaining.Minutes.ToString();
        }

        /// <summary>
        /// Readies the page for a new visit. It re-enables both commands and refreshes the
        /// countdown, which would otherwise keep the value computed earlier.
        /// </summary>
        public void Subscribe()
        {
            eventFired = false;
            SetWakeUpTime();
        }

        private void NavigateToProfilePage()
        {
            if (!eventFired)
            {
                eventFired = true;
                NavigateToPage(Constants.WHOAREYOUPROFILE_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.SLEEP_PAGE }
                });
                SendChangePage(Constants.WHOAREYOU);
            }
        }

        /// <summary>
        /// An account with a PIN logs in; otherwise a PIN is registered first.
        /// </summary>
        private void NavigateToParentArea()
        {
            if (!eventFired)
            {
                eventFired = true;
                // The reported page id is the value that NavigateToParentDoor returns for the
                // sleep page.
                SendChangePage(NavigateToParentDoor(Constants.SLEEP_PAGE));
            }
        }

        private void SendChangePage(string pageId)
        {
            // Every change-page report carries the sleep page as PreviousPageId and the platform
            // name.
            azureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
            {
                { "PageId", pageId },
                { "EventType", Constants.CHANGEPAGEEVENT },
                { "PreviousPageId", Constants.SLEEP },
                { "Platform", Constants.Platform }
            }, ActivityType.EVENT);
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            // On iOS this method does nothing, so the flag and the countdown are reset only when
            // Subscribe is called from elsewhere.
            if (Device.RuntimePlatform != Device.iOS)
            {
                Subscribe();
            }
        }
    }
}
