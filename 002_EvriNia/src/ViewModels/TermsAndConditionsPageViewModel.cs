/*
 * Backs a terms-and-conditions screen with two commands. One opens the configured terms URL in the
 * web viewer, guarded by EventFired; the other moves on to the privacy page. Both navigations
 * first send a page-change event through AzureService and record this page as the previous page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvriNia.ServiceImplemetation;
using EvriNia.IDependencyServices;
using Xamarin.Forms;
using EvriNia.Utilities;
using Prism.Navigation;
using Prism.Commands;
using EvriNia.DAL;

namespace EvriNia.ViewModels
{
    public class TermsAndConditionsPageViewModel : BaseViewModel
    {
        bool eventFired;
        public bool EventFired { get { return eventFired; } set { eventFired = value; } }
        public DelegateCommand TermsAndConditionsCommand { get; set; }
        public DelegateCommand ProceedCommand { get; set; }
        IVisualStudioAppCenterService azureService;
        public IVisualStudioAppCenterService AzureService { get { return azureService; } set { azureService = value; } }

        /// <summary>
        /// Only the navigation service, passed to the base class, and the App Center service are
        /// kept. The two commands are created here and point at NavigateToPrivacyPage and
        /// TermsAndConditions.
        /// </summary>
        public TermsAndConditionsPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, 
            IVisualStudioAppCenterService azureService, ISleepUtil sleepUtil) : base(navigationService)
        {
            AzureService = azureService;
            ProceedCommand = new DelegateCommand(NavigateToPrivacyPage);
            TermsAndConditionsCommand = new DelegateCommand(TermsAndConditions);
        }

        /// <summary>
        /// Navigates only when AppContext holds a non-empty terms URL and EventFired is false, and
        /// sets EventFired before going. Any other call clears EventFired, so a second tap while
        /// the flag is set resets it and a third tap can navigate again. Exceptions are swallowed.
        /// </summary>
        public void TermsAndConditions()
        {
            try
            {
                if (AppContext != null && AppContext.Configuration != null
                && !string.IsNullOrEmpty(AppContext.Configuration.Termsandconditions) && !EventFired)
                {
                    EventFired = true;

                    // The single-entry dictionary passes the same Termsandconditions string on as
                    // the URL.
                    Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
                    keyValuePairs.Add("TermsAndConditions", AppContext.Configuration.Termsandconditions);
                    NavigateToWebViewerPage(keyValuePairs.First().Value);
                }
                else
                {
                    EventFired = false;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The page-change report is sent before navigating. If either step throws, EventFired is
        /// cleared so that TermsAndConditions can navigate again.
        /// </summary>
        public void NavigateToWebViewerPage(string url)
        {
            try
            {
                NavigationParameters param = new NavigationParameters();
                param.Add("Url", url);
                param.Add(Constants.PREVIOUSPAGE, Constants.TERMSANDCONDITION_PAGE);
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                {
                    { "PageId", Constants.WEBVIEW },
                    { "EventType", Constants.CHANGEPAGEEVENT },
                    { "PreviousPageId", Constants.TERMSCONDITIONS },
                    { "Platform", Constants.Platform }
                }, ActivityType.EVENT);
                NavigateToPage(Constants.WEBVIEWER_PAGE, param);
            }
            catch (Exception ex)
            {
                EventFired = false;
            }
        }
        /// <summary>
        /// Runs from ProceedCommand. Unlike the terms path, it has no EventFired guard, so each
        /// call reports and navigates.
        /// </summary>
        private void NavigateToPrivacyPage()
        {
            NavigationParameters param = new NavigationParameters();
            param.Add(Constants.PREVIOUSPAGE, Constants.TERMSANDCONDITION_PAGE);


            AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                {
                    { "PageId", Constants.PRIVACY_PAGE },
                    { "EventType", Constants.CHANGEPAGEEVENT },
                    { "PreviousPageId", Constants.TERMSCONDITIONS },
                    { "Platform", Constants.Platform }
                }, ActivityType.EVENT);
            NavigateToPage(Constants.PRIVACY_PAGE, param);
        }
    }
}
