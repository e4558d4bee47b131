/*
 * Runs the privacy step of the terms flow. Both commands share one eventFired flag: once either
 * has acted, neither does anything more until OnNavigatedTo clears the flag on the next arrival at
 * the page. The privacy link opens the web viewer on the configured URL and reports a page change.
 * Proceeding posts the acceptance for AppContext.Id and reports either the backend result or the
 * exception. It then marks the terms as handled in AppContext, saves it and passes navigation to
 * DisclaimerPageViewModel.NavigateAfterDisclaimer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using EvriNia.DAL;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Privacy step after the changed terms and conditions: the link opens the configured privacy
    /// page, proceeding accepts the changed terms and goes on to the first screen.
    /// </summary>
    public class PrivacyPageViewModel : BaseViewModel
    {
        private readonly ITelecomVASAPI service;
        private readonly IVisualStudioAppCenterService azureService;
        /// <summary>
        /// Shared by both commands, so a double tap, or a tap on the other button while a
        /// navigation is under way, is ignored. Only OnNavigatedTo resets it.
        /// </summary>
        private bool eventFired;
        /// <summary>
        /// Bound busy flag. It is true only while Proceed waits for the post and updates
        /// AppContext.
        /// </summary>
        private bool isRunning;

        public bool IsRunning
        {
            get { return isRunning; }
            set { SetProperty(ref isRunning, value); }
        }

        public DelegateCommand PrivacyCommand { get; set; }

        public DelegateCommand ProceedCommand { get; set; }

        public PrivacyPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            service = telecomVASAPI;
            this.azureService = azureService;
            PrivacyCommand = new DelegateCommand(NavigateToWebViewerPage);
            // Proceed returns a Task, so the command is built from an async handler instead of a
            // plain action.
            ProceedCommand = DelegateCommand.FromAsyncHandler(Proceed);
        }

        /// <summary>
        /// Nothing opens while the configuration has no privacy URL.
        /// </summary>
        private void NavigateToWebViewerPage()
        {
            // All three conditions must hold. With no configuration or an empty privacy URL, the
            // tap does nothing and eventFired stays false, so the user can tap again later.
            if (AppContext.Configuration != null && !string.IsNullOrEmpty(AppContext.Configuration.Privacy) && !eventFired)
            {
                eventFired = true;
                // PREVIOUSPAGE tells the web viewer that it was opened from the privacy page.
                NavigateToPage(Constants.WEBVIEWER_PAGE, new NavigationParameters
                {
                    { "Url", AppContext.Configuration.Privacy },
                    { Constants.PREVIOUSPAGE, Constants.PRIVACY_PAGE }
                });
                azureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                {
                    { "PageId", Constants.WEBVIEW },
                    { "EventType", Constants.CHANGEPAGEEVENT },
                    { "PreviousPageId", Constants.PRIVACY },
                    { "Platform", Constants.Platform }
                }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// The acceptance is posted as the home page's terms pop-up does; the flag is cleared
        /// whatever the post returns, so the terms are not asked for again.
        /// </summary>
        private async Task Proceed()
        {
            if (!eventFired)
            {
                eventFired = true;
                IsRunning = true;
                try
                {
                    // The reply may be null. The report below uses ?., so a null reply is still
                    // reported, with a null code and message.
                    var result = await service.AcceptTermsCondition.PostAsync(AppContext.Id);
                    azureService.SendBackendEvent(Constants.PRIVACY, "AcceptTermsCondition", result?.Resultcode, result?.Message);
                }
                catch (Exception ex)
                {
                    // A failed post is only reported. Execution then falls through to the same
                    // local updates and navigation as a success.
                    azureService.SendError(Constants.PRIVACY_PAGE, ex, new Dictionary<string, string>
                    {
                        { "Exception", ex.Message },
                        { "StackTrace", ex.StackTrace }
                    }, ActivityType.ERROR);
                }
                // Without account info only this step is skipped. The disclaimer flag is still set
                // and saved below.
                if (AppContext.AccountInfo != null)
                {
                    AppContext.AccountInfo.ForceTermCondition = false;
                }
                AppContext.IsDisclaimerShown = true;
                // Persists AppContext with the updated terms flags through the save service.
                new SaveAndLoadService().SaveJsonAsync(AppContext);
                // Cleared before navigating so the indicator stops. eventFired stays set until the
                // page is navigated to again.
                IsRunning = false;
                DisclaimerPageViewModel.NavigateAfterDisclaimer(this, azureService, Constants.PRIVACY_PAGE, Constants.PRIVACY);
            }
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            // Re-enables both commands each time the page is reached, for example on coming back
            // from the web viewer.
            eventFired = false;
        }
    }
}
