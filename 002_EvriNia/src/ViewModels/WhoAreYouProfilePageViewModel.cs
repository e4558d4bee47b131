/*
 * Shows the account's profiles so a child can pick one, and sends the parent on to profile
 * creation, the PIN door or the home page. The constructor builds the list once from
 * AppContext.Profiles in GetExistingProfiles and sets the flags that choose which layout the page
 * shows. Every command goes through the same EventFired guard, so only the first tap navigates and
 * sends one page-change report. The guard is cleared by Subscribe, which OnNavigatedTo calls when
 * the page is shown again on platforms other than iOS.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Profile picker: the account's profiles; choosing one makes it the current profile and goes
    /// home. Also leads to the profile creation and to the parent area.
    /// </summary>
    public class WhoAreYouProfilePageViewModel : BaseViewModel
    {
        /// <summary>
        /// Set by the first command that navigates and cleared only by Subscribe. Any tap made
        /// while the flag is set does nothing.
        /// </summary>
        private bool eventFired;
        private ObservableCollection<Profile> existingProfileList;
        private bool defaultProfile;
        private bool profileExists;
        private bool oneProfileExist;
        private bool isVisible;
        private int widthRequest;
        private int heightRequest;

        public bool EventFired
        {
            get { return eventFired; }
            set { eventFired = value; }
        }

        /// <summary>
        /// Sorted by name; the account's default profile is left out when there are others, as
        /// in the parent area. The list's templates bind Profile.Image and Profile.Name.
        /// </summary>
        public ObservableCollection<Profile> ExistingProfileList
        {
            get { return existingProfileList; }
            set { SetProperty(ref existingProfileList, value); }
        }

        /// <summary>
        /// No profile yet: only "Iniziamo a giocare!" (home) and the creation are offered.
        /// </summary>
        public bool DefaultProfile
        {
            get { return defaultProfile; }
            set { SetProperty(ref defaultProfile, value); }
        }

        public bool ProfileExists
        {
            get { return profileExists; }
            set { SetProperty(ref profileExists, value); }
        }

        /// <summary>
        /// Exactly one profile, which the phone page lays out on its own.
        /// </summary>
        public bool OneProfileExist
        {
            get { return oneProfileExist; }
            set { SetProperty(ref oneProfileExist, value); }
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

        public DelegateCommand<Profile> CurrentProfile { get; set; }

        public DelegateCommand NavigateToCreateProfileCommand { get; set; }

        public DelegateCommand NavigateToLoginPageCommand { get; set; }

        public DelegateCommand NavigateToHomePageCommand { get; set; }

        public DelegateCommand CloseWhoAreYouCommand { get; set; }

        public IVisualStudioAppCenterService AzureService { get; set; }

        public WhoAreYouProfilePageViewModel(INavigationService navigationService, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            AzureService = azureService;
            CurrentProfile = new DelegateCommand<Profile>(OnProfileSelected);
            NavigateToCreateProfileCommand = new DelegateCommand(NavigateToCreateProfile);
            NavigateToLoginPageCommand = new DelegateCommand(NavigateToParentArea);
            NavigateToHomePageCommand = new DelegateCommand(NavigateToHomePage);
            // Closing the picker leads to the same home navigation as the home button, with the
            // same report.
            CloseWhoAreYouCommand = new DelegateCommand(NavigateToHomePage);
            // Width and height start at zero and IsVisible at false, so the offline overlay takes
            // no space until something sets these properties.
            HeightRequest = 0;
            WidthRequest = 0;
            IsVisible = false;
            // The list is read here, in the constructor, and not on each navigation, so profiles
            // added later show only on a new instance of this view model.
            GetExistingProfiles();
        }

        private void GetExistingProfiles()
        {
            // A null profile list counts as empty. Names are sorted with OrderBy's default string
            // comparer.
            var profiles = (AppContext.Profiles ?? new List<Profile>()).OrderBy(p => p.Name).ToList();
            // A lone default profile stays in the list. For example, with Anna (default) and Bea
            // the count is 2, Anna is dropped and only Bea remains.
            if (profiles.Count > 1)
            {
                // A profile stays unless IsDefault is exactly true. If every profile is a default
                // one, the list ends up empty.
                profiles = profiles.Where(p => p.IsDefault != true).ToList();
            }
            ExistingProfileList = new ObservableCollection<Profile>(profiles);
            // Both an account with no profiles and a list emptied by the filter leave
            // DefaultProfile true.
            DefaultProfile = profiles.Count == 0;
            // The single-profile layout is used only on phones. On other devices one profile
            // counts as ProfileExists, so it is shown in the normal list.
            OneProfileExist = profiles.Count == 1 && ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile;
            // At most one of DefaultProfile, OneProfileExist and ProfileExists is true for a given
            // count, so the page shows exactly one layout.
            ProfileExists = profiles.Count > 0 && !OneProfileExist;
        }

        public void Subscribe()
        {
            EventFired = false;
        }

        /// <summary>
        /// The chosen profile becomes the current one for the whole app and is saved with the
        /// context.
        /// </summary>
        private void OnProfileSelected(Profile profile)
        {
            // A null parameter, such as a tap that doesn't carry an item, is ignored without
            // setting the guard.
            if (profile != null && !EventFired)
            {
                EventFired = true;
                // The profile id is set before the save, so the stored context already holds the
                // new choice when home loads.
                AppContext.ProfileId = profile.ID;
                new SaveAndLoadService().SaveJsonAsync(AppContext);
                NavigateToPage(Constants.HOMEPREV_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.WHOAREYOUPROFILE_PAGE }
                });
                SendChangePage(Constants.HOME);
            }
        }

        private void NavigateToHomePage()
        {
            if (!EventFired)
            {
                EventFired = true;
                NavigateToPage(Constants.HOMEPREV_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.WHOAREYOUPROFILE_PAGE }
                });
                SendChangePage(Constants.HOME);
            }
        }

        private void NavigateToCreateProfile()
        {
            if (!EventFired)
            {
                EventFired = true;
                NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.WHOAREYOUPROFILE_PAGE }
                });
                SendChangePage(Constants.CREATEPROFILE);
            }
        }

        /// <summary>
        /// An account with a PIN logs in; otherwise a PIN is registered first.
        /// </summary>
        private void NavigateToParentArea()
        {
            if (!EventFired)
            {
                EventFired = true;
                // The id of the page NavigateToParentDoor opens is sent as the PageId of the
                // report.
                SendChangePage(NavigateToParentDoor(Constants.WHOAREYOUPROFILE_PAGE));
            }
        }

        private void SendChangePage(string pageId)
        {
            // The report always names WHOAREYOU as the previous page, whichever command sent it.
            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
            {
                { "PageId", pageId },
                { "EventType", Constants.CHANGEPAGEEVENT },
                { "PreviousPageId", Constants.WHOAREYOU },
                { "Platform", Constants.Platform }
            }, ActivityType.EVENT);
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            // On iOS the guard is left as it was, so returning to this page doesn't clear it here.
            if (Device.RuntimePlatform != Device.iOS)
            {
                Subscribe();
            }
        }
    }
}
