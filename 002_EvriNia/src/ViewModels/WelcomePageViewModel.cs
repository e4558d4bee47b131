using System.Collections.Generic;
using Prism.Commands;
using Prism.Navigation;
using EvriNia.IDependencyServices;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Welcome of a subscribed user: on to profile creation (through the tutorial the first time)
    /// or straight to the home page.
    /// </summary>
    public class WelcomePageViewModel : BaseViewModel
    {
        private readonly IVisualStudioAppCenterService azureService;
        private bool eventFired;
        private bool isRunning;

        public bool EventFired
        {
            get { return eventFired; }
            set { eventFired = value; }
        }

        public bool IsRunning
        {
            get { return isRunning; }
            set { SetProperty(ref isRunning, value); }
        }

        public DelegateCommand NavigateToCreateProfile { get; set; }

        public DelegateCommand NavigateToHome { get; set; }

        public WelcomePageViewModel(INavigationService navigationService, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            this.azureService = azureService;
            NavigateToCreateProfile = new DelegateCommand(CreateProfile);
            NavigateToHome = new DelegateCommand(Home);
        }

        /// <summary>
        /// Until the tutorial has been shown once, the guide before it comes first: on Android its
        /// way on to the tutorial is hidden, and its button leads to the PIN (login or creation)
        /// and the parent area. Once it has been shown, the profile creation.
        /// </summary>
        private void CreateProfile()
        {
            if (!EventFired)
            {
                EventFired = true;
                if (!AppContext.IsTutorialShown)
                {
                    TutorialNavigationService = _navigationService;
                    NavigateToPage(Constants.TUTORIALPREPAGE, new NavigationParameters
                    {
                        { "page", Constants.WELCOME_PAGE },
                        { Constants.PREVIOUSPAGE, Constants.WELCOME_PAGE }
                    });
                    SendChangePage(Constants.TUTORIAL_INTRO);
                }
                else
                {
                    NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters
                    {
                        { Constants.PREVIOUSPAGE, Constants.WELCOME_PAGE }
                    });
                    SendChangePage(Constants.CREATEPROFILE);
                }
            }
        }

        private void Home()
        {
            if (!EventFired)
            {
                EventFired = true;
                NavigateToPage(Constants.HOMEPREV_PAGE, new NavigationParameters
                {
                    { Constants.PREVIOUSPAGE, Constants.WELCOME_PAGE }
                });
                SendChangePage(Constants.HOME);
            }
        }

        private void SendChangePage(string pageId)
        {
            azureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
            {
                { "PageId", pageId },
                { "EventType", Constants.CHANGEPAGEEVENT },
                { "PreviousPageId", Constants.WELCOME },
                { "Platform", Constants.Platform }
            }, ActivityType.EVENT);
        }
    }
}
