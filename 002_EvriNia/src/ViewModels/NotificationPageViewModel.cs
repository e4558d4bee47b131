using System.Collections.Generic;
using Prism.Commands;
using Prism.Navigation;
using EvriNia.IDependencyServices;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Shows the push message the app was started from (App.pushModel): its title with either its
    /// description or its web body. OK, cancel and back all carry on with the start sequence.
    /// </summary>
    public class NotificationPageViewModel : BaseViewModel
    {
        private readonly IVisualStudioAppCenterService azureService;
        private bool eventFired;
        private string notificationTitle;
        private string notificationDescription;
        private string urlBody;
        private bool isWeb;

        public string NotificationTitle
        {
            get { return notificationTitle; }
            set { SetProperty(ref notificationTitle, value); }
        }

        public string NotificationDescription
        {
            get { return notificationDescription; }
            set { SetProperty(ref notificationDescription, value); }
        }

        public string UrlBody
        {
            get { return urlBody; }
            set { SetProperty(ref urlBody, value); }
        }

        /// <summary>
        /// The message has a body URL, shown in the web view instead of the description.
        /// </summary>
        public bool IsWeb
        {
            get { return isWeb; }
            set { SetProperty(ref isWeb, value); }
        }

        public DelegateCommand OkCommand { get; set; }

        public DelegateCommand CancellaCommand { get; set; }

        public NotificationPageViewModel(INavigationService navigationService, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            this.azureService = azureService;
            OkCommand = new DelegateCommand(NavigationFlow);
            CancellaCommand = new DelegateCommand(NavigationFlow);
            if (App.pushModel != null)
            {
                NotificationTitle = App.pushModel.Title;
                NotificationDescription = App.pushModel.Description;
                IsWeb = !string.IsNullOrEmpty(App.pushModel.BodyUrl);
                UrlBody = App.pushModel.BodyUrl;
            }
        }

        /// <summary>
        /// The splash's order of first screens after the message: the disclaimer until it has
        /// been shown, then the welcome, changed terms or home page. The message counts as read,
        /// so a later start sequence does not show it again.
        /// </summary>
        public void NavigationFlow()
        {
            if (!eventFired)
            {
                eventFired = true;
                if (App.pushModel != null)
                {
                    App.pushModel.IsPushStart = false;
                }
                if (!AppContext.IsDisclaimerShown)
                {
                    NavigateToPage(Constants.DISCLAIMER_PAGE, new NavigationParameters
                    {
                        { Constants.PREVIOUSPAGE, Constants.NOTIFICATION_PAGE }
                    });
                    azureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                    {
                        { "PageId", Constants.DISCLAIMER },
                        { "EventType", Constants.CHANGEPAGEEVENT },
                        { "PreviousPageId", Constants.NOTIFICATION_PAGE },
                        { "Platform", Constants.Platform }
                    }, ActivityType.EVENT);
                }
                else
                {
                    DisclaimerPageViewModel.NavigateAfterDisclaimer(this, azureService, Constants.NOTIFICATION_PAGE, Constants.NOTIFICATION_PAGE);
                }
            }
        }
    }
}
