/*
 * Shows a subscription deactivation prompt as an overlay, calls the deactivation API when the user
 * confirms, and then switches to a confirmation grid. The constructor builds the grid proportions
 * for each platform, sizes the controls through the provider helpers and hides the activity
 * indicator. ConfirmedClicked calls DataService.Purchase.DeleteAsync with the app context Id. On a
 * result code of "OK" it swaps the grids, clears the subscription fields in
 * BaseViewModel.AppContext, saves that context and sends analytics. CancelTapped hides the view,
 * and if the confirmation grid is showing it leaves the page, so the grid visibility flags act as
 * the state shared between the two handlers.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using EvriNia.ViewModels;
using EvriNia.DAL;
using EvriNia.Utilities;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using System.Threading;

namespace EvriNia.Controls
{
    /// <summary>
    /// It implements/defines/controls the view to show the 
    /// Deactivation subscription options page
    /// </summary>
    public partial class DeactivateSubscriptionPage : ContentView
    {
        #region private variables

        /// <summary>
        /// PurchaseModel object holds the result of deactivation data
        /// </summary>
        public PurchaseModel PurchaseModelObj { get; set; }

        /// <summary>
        /// Set to a new TelecomVASAPI in the constructor; the public setter lets callers replace it
        /// before ConfirmedClicked uses its Purchase member.
        /// </summary>
        public ITelecomVASAPI DataService { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:EvriNia.Controls.DeactivateSubscriptionPage"/> class.
        /// </summary>
        public DeactivateSubscriptionPage()

        {
            InitializeComponent();

            // Starts on the question step with the confirmation grid hidden; CancelTapped later
            // reads this flag to tell whether deactivation already succeeded.
            this.GridDeActivateConfirmationPage.IsVisible = false;
            this.GridDeactivateSubscriptionPage.IsVisible = true;
            DataService = new TelecomVASAPI();
            // The definitions are appended, not replaced, so calling this a second time would add
            // three more rows and three more columns.
            SetLayoutForSubscriptionPage();
            NavigationPage.SetHasNavigationBar(this, false);
            SetControls();
            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;

            // Runs after SetControls, so the 1.5 scale multiplies the size the provider already
            // set, and only on Android screens wider than 1820.
            if (Device.RuntimePlatform == "Android")
            {

                if (App.ScreenWidth > 1820)
                {
                    this.RoundedBoxViewControl.Scale = 1.5;
                }
            }

        }

        #endregion

        #region public and private methods

        /// <summary>
        /// This method configures grid for subscription page based on device
        /// </summary>
        private void SetLayoutForSubscriptionPage()
        {

            if (Device.RuntimePlatform == "Android")
            {
                // Star sizes are proportional: rows of 10:80:10 give the middle row 80% of the
                // height, and columns of 27:46:27 center the content in 46% of the width. Other
                // platforms use 11:78:11 and 21:59:20.
                this.GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(46, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });

                return;
            }

            else
            {
                this.GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(78, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(59, GridUnitType.Star) });
                this.GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                return;
            }
        }

        /// <summary>
        /// Sets/Configures the controls based on device
        /// </summary>
        public void SetControls()
        {
            // Height and width get the same value, so the box is square before its corner radius
            // is applied.
            this.RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            this.RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            this.RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            this.BtnCloseLayout.Padding = ImageSizeProvider.SetMarginCloseButton();
            this.BtnCloseRenewalLayout.Margin = ImageSizeProvider.SetMarginCloseButton();
            if (Device.RuntimePlatform.Equals(BaseViewModel.DeviceOS.Android.ToString()))
            {
                // Only Android sets an explicit close button size; other platforms keep the size
                // from the XAML.
                this.BtnClose.HeightRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
                this.BtnClose.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            }
            this.txtError.FontSize = FontSizeProvider.SetMediumFont();

            this.BtnConfirmed.FontSize = FontSizeProvider.SetMediumFont();
            this.BtnCancel.FontSize = FontSizeProvider.SetMediumFont();
        }

        /// <summary>
        /// This is invoked when the 'cancel' button is tapped
        /// the view is hidden
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">TappedEventArgs instance containing the event data.</param>
        private void CancelTapped(Object sender, EventArgs e)
        {
            // Zeroing the requested size and hiding the view collapses the overlay, and clearing
            // the error text means a reopened view starts without an old message.
            this.HeightRequest = 0;
            this.WidthRequest = 0;
            this.IsVisible = false;
            this.txtError.Text = string.Empty;
            // When the confirmation grid is visible, deactivation has succeeded and the user is
            // taken away. Before that, cancelling only hides the overlay.
            if (this.GridDeActivateConfirmationPage.IsVisible)
            {
                // On Android, when the launcher mode service reports that the deactivate button is
                // shown, the app leaves launcher mode instead of navigating.
                if (Device.RuntimePlatform.Equals(BaseViewModel.DeviceOS.Android.ToString()) && DependencyService.Get<ILauncherModeService>().ShowDeactiveButton())
                {
                    DependencyService.Get<ILauncherModeService>().ExitFromLauncherMode();
                }
                else
                {
                    // BindingContext must be a ProfileManagePageViewModel or the cast throws; a
                    // null context fails on the next line.
                    var viewModel = (ProfileManagePageViewModel)BindingContext;
                    viewModel.NavigateToPage(Constants.HOMEPREV_PAGE, null);
                }
            }
        }

        /// <summary>
        /// Invokes the API for subscription deactivation and sets the view based on the result
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">TappedEventArgs instance containing the event data.</param>
        private async void ConfirmedClicked(Object sender, EventArgs e)
        {
            // If DeleteAsync throws, this empty model stays in PurchaseModelObj because the
            // assignment after the await never runs.
            PurchaseModelObj = new PurchaseModel();
            try
            {
                this.activityIndicator.IsRunning = true;
                this.activityIndicator.IsVisible = true;
                // A new CancellationToken is never cancelled, so this request cannot be cancelled
                // from here.
                var setPurchase = (await DataService.Purchase.DeleteAsync(BaseViewModel.AppContext.Id, new CancellationToken()));
                this.PurchaseModelObj = setPurchase;
                // Only the exact string "OK" counts as success; any other code, including a
                // different casing, takes the error branch.
                if (PurchaseModelObj.Resultcode == "OK")
                {
                    this.GridDeActivateConfirmationPage.IsVisible = true;
                    this.GridDeActivatePage.IsVisible = false;
                    // Clears the local subscription state and then saves the whole context. The
                    // save is started without await, so the handler goes straight on to the
                    // analytics calls.
                    BaseViewModel.AppContext.HasSubscription = false;
                    BaseViewModel.AppContext.ProfileId = null;
                    var saveLoadService = new SaveAndLoadService();
                    saveLoadService.SaveJsonAsync(BaseViewModel.AppContext);

                    // Reports the deactivation event with the user, session, page and line type
                    // values.
                    DependencyService.Get<IVisualStudioAppCenterService>().SendReport(Constants.SUBSCRIPTIONDEACTIVATION, new Dictionary<string, string>() {{ "UserID", BaseViewModel.AppContext.Id }, { "SessionID", Constants.SessionID },{ "ApplicationID", "RALSAREX" }, { "PageID", Constants.DEACTIVATION }, { "EventType", Constants.SUBSCRIPTIONDEACTIVATION }, {"LineType", Constants.LineType} }, ActivityType.EVENT);
                    BaseViewModel.ADBMobileService.TrackAction(Constants.ABBONAMENTODISATTIVATO, new Dictionary<string, object>(), BaseViewModel.AppContext);
                }
                else
                {
                    // On failure the server message is shown and the first grid stays visible, so
                    // the user can confirm again or cancel.
                    this.txtError.Text = PurchaseModelObj.Message;
                }
                // Sent for both success and failure, carrying the result code and message of
                // whatever the API returned.
                DependencyService.Get<IVisualStudioAppCenterService>().SendBackendEvent(Constants.SUBSCRIPTIONDEACTIVATION, "Purchase", PurchaseModelObj.Resultcode, PurchaseModelObj.Message);
                this.activityIndicator.IsRunning = false;
                this.activityIndicator.IsVisible = false;

            }
            catch (Exception)
            {
                // On an exception the spinner is hidden and a report is sent, but no error text is
                // shown and the grids stay as they were.
                this.activityIndicator.IsRunning = false;
                this.activityIndicator.IsVisible = false;
                DependencyService.Get<IVisualStudioAppCenterService>().SendReport(Constants.SUBSCRIPTIONDEACTIVATION, new Dictionary<string, string>() {{ "UserID", BaseViewModel.AppContext.Id }, { "SessionID", Constants.SessionID },{ "ApplicationID", "RALSAREX" }, { "PageID", "Subscription Deactivation" }, { "EventType", Constants.SUBSCRIPTIONDEACTIVATION }, {"LineType", Constants.LineType} }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// This is invoked when the page's layout is allocated.
        /// implements omniture tracking
        /// </summary>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Layout can be allocated with zero sizes and more than once, so the state is tracked
            // only for positive sizes, and again on every later positive allocation.
            if (width > 0 && height > 0)
            {
                BaseViewModel.ADBMobileService.TrackState(Constants.RICHIESTADISATTIVAZIONE, new Dictionary<string, object>(), BaseViewModel.AppContext);
            }
        }

        /// <summary>
        /// This is invoked when the overlayout is tapped.
        /// implements the empty body interaction to make
        /// sure users do not tap anywhere else while the view is visible
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">TappedEventArgs instance containing the event data.</param>
        void OverlayImageTapped(object sender, EventArgs e)
        {

        }

        #endregion

    }
}
