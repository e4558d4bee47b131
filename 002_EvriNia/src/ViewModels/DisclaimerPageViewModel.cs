using System.Collections.Generic;
using Prism.Commands;
using Prism.Navigation;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// First-run disclaimer in two steps, terms and conditions then privacy, each with a link to
    /// the configured page. Proceeding from the privacy step records that the disclaimer was
    /// shown and goes on to the first screen.
    /// </summary>
    public class DisclaimerPageViewModel : BaseViewModel
    {
        private readonly IVisualStudioAppCenterService azureService;
        private bool eventFired;
        private bool isRunning;
        private bool isPrivacy;
        private bool isTermsAndConditions = true;

        public bool IsRunning
        {
            get { return isRunning; }
            set { SetProperty(ref isRunning, value); }
        }

        /// <summary>
        /// The privacy step is shown.
        /// </summary>
        public bool IsPrivacy
        {
            get { return isPrivacy; }
            set { SetProperty(ref isPrivacy, value); }
        }

        /// <summary>
        /// The terms and conditions step is shown.
        /// </summary>
        public bool ISTermsAndContitions
        {
            get { return isTermsAndConditions; }
            set { SetProperty(ref isTermsAndConditions, value); }
        }

        public DelegateCommand TermsAndConditionsCommand { get; set; }

        public DelegateCommand PrivacyCommand { get; set; }

        public DelegateCommand ProceedPrivacyCommand { get; set; }

        public DelegateCommand ProceedHomeCommand { get; set; }

        public DisclaimerPageViewModel(INavigationService navigationService, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            this.azureService = azureService;
            TermsAndConditionsCommand = new DelegateCommand(() => NavigateToWebViewerPage(AppContext.Configuration?.Termsandconditions));
            PrivacyCommand = new DelegateCommand(() => NavigateToWebViewerPage(AppContext.Configuration?.Privacy));
            ProceedPrivacyCommand = new DelegateCommand(ProceedPrivacy);
            ProceedHomeCommand = new DelegateCommand(ProceedHome);
        }

        /// <summary>
        /// Nothing opens while the configuration has no URL for the page.
        /// </summary>
        private void NavigateToWebViewerPage(string url)
        {
            if (!string.IsNullOrEmpty(url) && !eventFired)
            {
                eventFired = true;
                NavigateToPage(Constants.WEBVIEWER_PAGE, new NavigationParameters
                {
                    { "Url", url },
                    { Constants.PREVIOUSPAGE, Constants.DISCLAIMER_PAGE }
                });
                azureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                {
                    { "PageId", Constants.WEBVIEW },
                    { "EventType", Constants.CHANGEPAGEEVENT },
                    { "PreviousPageId", Constants.DISCLAIMER },
                    { "Platform", Constants.Platform }
                }, ActivityType.EVENT);
            }
        }

        private void ProceedPrivacy()
        {
            ISTermsAndContitions = false;
            IsPrivacy = true;
        }

        private void ProceedHome()
        {
            if (!eventFired)
            {
                eventFired = true;
                IsRunning = true;
                AppContext.IsDisclaimerShown = true;
                new SaveAndLoadService().SaveJsonAsync(AppContext);
                NavigateAfterDisclaimer(this, azureService, Constants.DISCLAIMER_PAGE, Constants.DISCLAIMER);
                IsRunning = false;
            }
        }

        /// <summary>
        /// The first screen after the disclaimer, in the splash's order: the welcome page for a
        /// subscribed user, the changed terms and conditions when the account must accept them,
        /// otherwise the home page.
        /// </summary>
        internal static void NavigateAfterDisclaimer(BaseViewModel viewModel, IVisualStudioAppCenterService azureService, string previousPage, string previousPageId)
        {
            string page;
            string pageId;
            if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
            {
                page = Constants.WELCOME_PAGE;
                pageId = Constants.WELCOME;
            }
            else if (AppContext.AccountInfo != null && AppContext.AccountInfo.ForceTermCondition == true)
            {
                page = Constants.TERMSANDCONDITION_PAGE;
                pageId = Constants.TERMSCONDITIONS;
            }
            else
            {
                page = Constants.HOMEPREV_PAGE;
                pageId = Constants.HOME;
            }
            viewModel.NavigateToPage(page, new NavigationParameters
            {
                { Constants.PREVIOUSPAGE, previousPage }
            });
            azureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
            {
                { "PageId", pageId },
                { "EventType", Constants.CHANGEPAGEEVENT },
                { "PreviousPageId", previousPageId },
                { "Platform", Constants.Platform }
            }, ActivityType.EVENT);
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            eventFired = false;
        }
    }
}
