/*
 * Builds the screen for creating or editing a profile: the constructor paints the gradient, adds a
 * platform-specific proportional grid, sizes controls, ties photo taps to a camera permission
 * check (and, on iOS, a picture capture), and filters the name field. The page hands its actions
 * to the CreateProfilePageViewModel taken from its binding context. Lifecycle and back-button
 * handlers reset that model's EventFired flag. Back navigation then either closes a popup, runs
 * the modify command, or leaves the page. Camera permission is checked once at construction and
 * again on every photo tap.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using EvriNia.ViewModels;
using EvriNia.Utilities;
using System.Threading.Tasks;
using System.Threading;
using EvriNia.Services;
using Xamarin.Forms.Xaml;
using EvriNia.Controls;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace EvriNia.Views
{
    public partial class CreateProfilePage : GradientContentPage
    {
        private string oldText = string.Empty;
        System.Threading.CancellationTokenSource cancellation;
        bool isLabelUp;
        bool isDOBLabelUp;
        /// <summary>
        /// Cast from BindingContext in the constructor and used by the back button and the iOS tap
        /// handler; OnAppearing casts the binding context again instead of using it.
        /// </summary>
        readonly CreateProfilePageViewModel _viewModel;
        [Unity.InjectionConstructor]
        public CreateProfilePage()
        {
            try
            {
                this.StartColor = Color.FromHex("#47aeff");
                this.EndColor = Color.FromHex("#deecff");
                // The binding context is read only after InitializeComponent, and the named
                // controls used below exist only from this point.
                InitializeComponent();
                NavigationPage.SetHasNavigationBar(this, false);
                cancellation = new System.Threading.CancellationTokenSource();
                _viewModel = (CreateProfilePageViewModel)this.BindingContext;
                // Rows and columns are appended, not replaced, so calling this a second time would
                // double the grid's definitions.
                SetLayoutForSubscriptionPage();
                SetControls();
                //image size changes base on screen size.
                if (Device.RuntimePlatform == Xamarin.Forms.Device.Android && App.ScreenWidth > 1920)
                {
                    // Enlarges the rounded box only on Android screens wider than 1920 units, for
                    // example a width of 2560.
                    RoundedBoxViewControl.Scale = 1.5;

                }
                // A single recognizer is shared by photoIcon and imageSourceb, so a tap on either
                // one starts the same handlers.
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += (s, e) =>
                {
                    DisplayRequestForAllPermissionCamera();
                };

                if (Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                {
                    // On iOS this second handler runs on the same tap right after the first. The
                    // permission task is not awaited, so ClickPicture starts without waiting for
                    // the permission result.
                    tapGestureRecognizer.Tapped += (s, e) =>
                    {
                        _viewModel.ClickPicture();
                    };
                }
                photoIcon.GestureRecognizers.Add(tapGestureRecognizer);
                imageSourceb.GestureRecognizers.Add(tapGestureRecognizer);
                this.txtName.TextChanged += TxtName_TextChanged;
                // The task is not awaited, so construction finishes while the permission check is
                // still running.
                DisplayRequestForAllPermissionCamera();
            }
            catch (Exception ex)
            {
                ((CreateProfilePageViewModel)this.BindingContext).AzureService.SendError("CreateProfilePage", ex, new System.Collections.Generic.Dictionary<string, string> { { "CreateProfilePage", ex.Message }, { "StackTrace", ex.StackTrace } }, EvriNia.IDependencyServices.ActivityType.ERROR);
            }
        }
        /// <summary>
        /// Sets the controls.
        /// </summary>
        public void SetControls()
        {

            // Height and width get the same value, so the box stays square.
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            BtnCloseLayout.Padding = ImageSizeProvider.SetMarginCloseButton();
            // Both headings use the platform's Large size plus 4.
            Heading1.FontSize = Device.GetNamedSize(NamedSize.Large, Heading1) + 4;
            Heading2.FontSize = Device.GetNamedSize(NamedSize.Large, Heading2) + 4;
        }

        private void SetLayoutForSubscriptionPage()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // Each group of star values sums to 100, so on Android the middle row takes 80% of
                // the height and the middle column 46% of the width.
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {

                    Height = new GridLength(10, GridUnitType.Star)
                });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {

                    Height = new GridLength(80, GridUnitType.Star)
                });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {

                    Height = new GridLength(10, GridUnitType.Star)
                });

                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(27, GridUnitType.Star),
                });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(46, GridUnitType.Star),
                });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(27, GridUnitType.Star),
                });
            }
            else
            {
                // On other platforms the middle row gets 78% and the middle column 59%, with
                // slightly uneven side columns of 21 and 20.
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {

                    Height = new GridLength(11, GridUnitType.Star)
                });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {

                    Height = new GridLength(78, GridUnitType.Star)
                });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {

                    Height = new GridLength(11, GridUnitType.Star)
                });

                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(21, GridUnitType.Star),
                });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(59, GridUnitType.Star),
                });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(20, GridUnitType.Star),
                });
            }


        }


        void OverlayImageTapped(object sender, System.EventArgs e)
        {

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((CreateProfilePageViewModel)this.BindingContext).EventFired = false;
            if (Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
            {
                ((CreateProfilePageViewModel)this.BindingContext).Subscribe();
            }
        }
        /// <summary>
        /// To call when the current Page is closed
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }


        protected override bool OnBackButtonPressed()
        {
            // Returns true in both branches, so the platform's default back navigation never runs
            // from this page.
            _viewModel.EventFired = false;
            if (_viewModel.IsEditProfile)
            {
                // In edit mode a first back press closes an open modify popup, and a later press
                // runs ModifyProfileCommand.
                if (_viewModel.ModifyPopUpVisible)
                {
                    _viewModel.ModifyPopUpVisible = false;
                }
                else
                {
                    _viewModel.ModifyProfileCommand.Execute();
                }
                return true;
            }
            else
            {
                _viewModel.NavigateToWRU();

                return true;
            }
        }

        async Task DisplayRequestForAllPermissionCamera()
        {
            // Any exception from the plugin or the alert is caught and dropped with no report,
            // unlike the constructor's handler.
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                if (status != PermissionStatus.Granted)
                {
                    // The explanatory alert appears only when the platform says a rationale should
                    // be shown. The request below is made either way.
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Camera))
                    {
                        await DisplayAlert("Concedi l'uso della fotocamera", "autorizza", "OK");
                    }

                    // If the result lacks a Camera entry, status keeps the value from the first
                    // check.
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    //Best practice to always check that the key exists
                    if (results.ContainsKey(Permission.Camera))
                        status = results[Permission.Camera];
                }

                // A second request is made only when status is none of Granted, Denied or Unknown,
                // that is, for the plugin's other status values.
                if (status != PermissionStatus.Granted && status != PermissionStatus.Denied && status != PermissionStatus.Unknown)
                {
                    var permissions = new List<Permission>() { Permission.Camera };

                    var permissionToAsk = new List<Permission>();
                    // Camera is rechecked and added to the request list only if it is still not
                    // granted.
                    foreach (var permission in permissions)
                    {
                        if (await CrossPermissions.Current.CheckPermissionStatusAsync(permission) != PermissionStatus.Granted)
                            permissionToAsk.Add(permission);
                    }
                    await CrossPermissions.Current.RequestPermissionsAsync(permissionToAsk.ToArray());
                }
            }
            catch (Exception)
            {
            }
        }
        private void TxtName_TextChanged(object sender,TextChangedEventArgs e)
        {
            // Text longer than 30 characters skips the check entirely and is kept as typed.
            if (txtName.Text.Length <= 30)
            {
                // Allows ASCII letters, the listed accented vowels and spaces, including empty
                // text. For example, typing "Anna1" fails the match and the text returns to
                // "Anna".
                if (!System.Text.RegularExpressions.Regex.IsMatch(txtName.Text, @"^[a-zA-ZòóàáùúèéÀÁÈÉÌÍÒÓÙÚ ]*$"))
                {
                    // Assigning Text raises TextChanged again. The restored old value passes the
                    // check, so the restore does not repeat, and a null old value becomes empty
                    // text.
                    txtName.Text = e.OldTextValue != null ? e.OldTextValue : "";
                }
            }
        }
    }
}
