/*
 * A content view that asks the user to confirm ending their subscription, then shows a second
 * panel once the deactivation succeeds. The Confirm handler calls the purchase service's delete
 * with the shared app context id. On an "OK" result it switches panels, clears the subscription
 * fields on BaseViewModel.AppContext, saves that context and sends tracking events. The cancel
 * handler hides the view and resets it to the request panel. If the confirmation panel was
 * showing, it first leaves the page.
 */
using System;
using System.Collections.Generic;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    public partial class DeactivateSubscriptionMobilePage : ContentView
    {
        /// <summary>
        /// Holds the last delete response; each Confirm replaces it with a new empty model before
        /// the call.
        /// </summary>
        public PurchaseModel PurchaseModelObj { get; set; }
        public ITelecomVASAPI DataService { get; set; }
        public DeactivateSubscriptionMobilePage()
        {
            InitializeComponent();

            // The view starts on the request panel; the confirmation panel only becomes visible
            // after a successful delete.
            GridDeActivatePage.IsVisible = true;
            GridDeActivateConfirmationPage.IsVisible = false;
            GridDeactivateSubscriptionPage.IsVisible = true;

            DataService = new TelecomVASAPI();

            NavigationPage.SetHasNavigationBar(this, false);


            SetControls();

            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;
        }

        private void SetControls()
        {
            CancelBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            CancelBtn.Margin = ImageSizeProvider.SetMargin();

            BtnClose.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnClose.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnClose.Margin = ImageSizeProvider.SetMargin();

            TxtDeactivateConfirmMessage.Spacing = FontSizeProvider.SetTxtDeactivateConfirmSpacing();

            BtnCancel.HeightRequest = ControlSizeProvider.SetButtonHeight();
            // The shadow button copies the confirm button's label so both show the same text.
            BtnConfirmShadow.Text = BtnConfirm.Text;


        }

        #region Events 

        /// <summary>
        /// When the confirmation panel is showing, the subscription is already gone, so the page is
        /// left. On Android, if the launcher mode service reports the deactivate button should
        /// show, launcher mode is disabled instead of navigating. Navigation needs BindingContext
        /// to be a ProfileManagePageViewModel, since the as cast otherwise yields null.
        /// </summary>
        void CancelTapped(object sender, System.EventArgs e)
        {

            if (GridDeActivateConfirmationPage.IsVisible)
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    if (DependencyService.Get<ILauncherModeService>().ShowDeactiveButton())
                    {
                        DependencyService.Get<ILauncherModeService>().Disable();
                    }

                    else
                    {
                        (BindingContext as ProfileManagePageViewModel).NavigateToPage(Constants.HOMEPREV_PAGE, null);

                    }
                }
                else
                {
                    (BindingContext as ProfileManagePageViewModel).NavigateToPage(Constants.HOMEPREV_PAGE, null);

                }
            }
            // In every branch the view collapses to zero size and resets to the request panel with
            // no error text, so a later reopen starts fresh.
            txtError.Text = string.Empty;
            this.HeightRequest = 0;
            this.WidthRequest = 0;
            this.IsVisible = false;
            GridDeActivatePage.IsVisible = true;
            GridDeActivateConfirmationPage.IsVisible = false;

        }
        private async void ConfirmedClicked(object sender, EventArgs e)
        {
            PurchaseModelObj = new PurchaseModel();
            try
            {
                activityIndicator.IsRunning = true;
                activityIndicator.IsVisible = true;

                // The current subscriber is identified only by BaseViewModel.AppContext.Id.
                var obj = await DataService.Purchase.DeleteAsync(BaseViewModel.AppContext.Id);

                PurchaseModelObj = obj;
                // Only the exact string "OK" counts as success; any other code, including null,
                // shows the returned message instead.
                if (PurchaseModelObj.Resultcode == "OK")
                {
                    GridDeActivateConfirmationPage.IsVisible = true;
                    GridDeActivatePage.IsVisible = false;
                    // Clearing these flags on the shared context lets other screens see there is
                    // no subscription; the context is then written to storage.
                    BaseViewModel.AppContext.HasSubscription = false;
                    BaseViewModel.AppContext.ProfileId = null;

                    var serviceObjj = new SaveAndLoadService();
                    serviceObjj.SaveJsonAsync(BaseViewModel.AppContext);

                    DependencyService.Get<IVisualStudioAppCenterService>().SendReport(Constants.SUBSCRIPTIONDEACTIVATION, (new Dictionary<string, string>() {
                                { "PageID", "DeactivateSubscription"},
                                { "EventType", Constants.SUBSCRIPTIONDEACTIVATION} }), ActivityType.EVENT);

                    /* ADBSTART */
                    BaseViewModel.ADBMobileService.TrackAction(Constants.ABBONAMENTODISATTIVATO, new Dictionary<string, object>(), BaseViewModel.AppContext);
                    /* ADBEND */
                }
                else
                {
                    txtError.Text = PurchaseModelObj.Message;
                }

                // The backend event is sent for both success and failure, carrying the result code
                // and message.
                DependencyService.Get<IVisualStudioAppCenterService>().SendBackendEvent(Constants.SUBSCRIPTIONDEACTIVATION, "Purchase", PurchaseModelObj.Resultcode, PurchaseModelObj.Message);
                activityIndicator.IsRunning = false;
                activityIndicator.IsVisible = false;
            }
            catch (Exception ex)
            {
                // On an exception the indicator is hidden and a report is sent, but the panels and
                // error text stay as they were.
                activityIndicator.IsRunning = false;
                activityIndicator.IsVisible = false;
                DependencyService.Get<IVisualStudioAppCenterService>().SendReport(Constants.SUBSCRIPTIONDEACTIVATION, (new Dictionary<string, string>() {
                                { "PageID", "DeactivateSubscription"},
                                { "EventType", Constants.SUBSCRIPTIONDEACTIVATION} }), ActivityType.EVENT);
            }
        }
        #endregion


        void OverlayImageTapped(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The state is tracked only once layout gives a nonzero size, and again on each later
        /// nonzero size change.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (width > 0 && height > 0)
            {
                /* ADBSTART */
                BaseViewModel.ADBMobileService.TrackState(Constants.RICHIESTADISATTIVAZIONE, new Dictionary<string, object>(), BaseViewModel.AppContext);
                /* ADBEND */
            }
        }
    }
}
