/*
 * Code-behind for a gradient page where a profile is created or edited. It sizes the controls
 * through the size providers, limits the name field to letters, and sends taps on the photo images
 * to a camera permission check. On iOS, those taps also go to the view model's picture action. The
 * view model is read from the BindingContext that the XAML sets, so nothing may use it before
 * InitializeComponent runs. The back button is routed to view-model commands, and
 * StopTimerForAgeFilling cancels whatever holds the shared cancellation token.
 */
using System;
using System.Collections.Generic;
using EvriNia.Controls;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using EvriNia.Utilities;

namespace EvriNia.Views
{
    public partial class CreateProfileMobilePage : GradientContentPage
    {
        CancellationTokenSource cancellation;
        CreateProfilePageViewModel _viewModel;
        public CreateProfileMobilePage()
        {
            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");
            InitializeComponent();

            // This cast must follow InitializeComponent because the XAML assigns the
            // BindingContext. It throws if the context is another type.
            _viewModel = (CreateProfilePageViewModel)this.BindingContext;


            // StopTimerForAgeFilling swaps this source for a new one and cancels the old one.
            cancellation = new CancellationTokenSource();

            NavigationPage.SetHasNavigationBar(this, false);
            SizeController();

            #region Taps Refcognization
            // One recognizer is shared by all three photo images, so a tap on any of them fires
            // the same handlers.
            TapGestureRecognizer TapGestureRecognizerCommand = new TapGestureRecognizer();
            TapGestureRecognizerCommand.Tapped += async (e, ss) =>
            {
                await DisplayRequestForAllPermissionCamera();
            };

            if (Device.RuntimePlatform == "iOS")
            {
                // Handlers run in the order they were added. The async permission handler gives
                // control back at its first await that has not finished, so on iOS ClickPicture
                // may run before the permission request completes.
                TapGestureRecognizerCommand.Tapped += (e, ss) =>
                {
                    _viewModel.ClickPicture();
                };
            }

            ImageIconPhoto.GestureRecognizers.Add(TapGestureRecognizerCommand);
            imgDefault.GestureRecognizers.Add(TapGestureRecognizerCommand);
            imgAvatar.GestureRecognizers.Add(TapGestureRecognizerCommand);
            #endregion

            #region TextChange

            txtName.TextChanged += TxtName_TextChanged;
            #endregion

            // This task is not awaited, so the constructor returns while the check is still
            // pending. Failures are swallowed inside the method.
            DisplayRequestForAllPermissionCamera();
        }

        private void SizeController()
        {
            #region HeaderModify
            ModifyRoundedBoxView.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            ModifyRoundedBoxView.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            ModifyRoundedBoxView.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            BtnBambino.FontSize = FontSizeProvider.MediumFont;
            BtnBambinoShadow.FontSize = FontSizeProvider.MediumFont;
            // Each shadow label copies its button's text and font size, so the two stay drawn
            // alike.
            BtnBambinoShadow.Text = BtnBambino.Text;
            BtnBambina.FontSize = FontSizeProvider.MediumFont;
            BtnBambinaShadow.FontSize = FontSizeProvider.MediumFont;
            BtnBambinaShadow.Text = BtnBambina.Text;
            BtnModifyCloseLogin.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnModifyCloseLogin.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnModifyCloseLogin.Margin = ImageSizeProvider.SetMargin();
            Btn24Years.FontSize = FontSizeProvider.SmallFont;
            Btn46Years.FontSize = FontSizeProvider.SmallFont;
            Btn68Years.FontSize = FontSizeProvider.SmallFont;
            #endregion
            #region Header
            txtheading.FontSize = FontSizeProvider.SetLargeFont();
            txtEditheading.FontSize = FontSizeProvider.SetLargeFont();
            txtSubheading1.FontSize = FontSizeProvider.SetSmallFont();
            BtnClose.HeightRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnClose.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnClose.Margin = ImageSizeProvider.SetMarginCloseButton();
            BtnBack.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnBack.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnBack.Margin = ImageSizeProvider.SetMarginCloseButton();
            #endregion

            #region Error Label
            txtError.FontSize = FontSizeProvider.SetSmallFont();
            txtDOBError.FontSize = FontSizeProvider.SetSmallFont();
            #endregion

            ImageIconPhoto.HeightRequest = ImageSizeProvider.SetImageIconPhotoHeight();
            ImageIconPhoto.WidthRequest = ImageSizeProvider.SetImageIconPhotoWidth();
            imgDefault.HeightRequest = ImageSizeProvider.SetImageDefaultSize();
            imgDefault.WidthRequest = ImageSizeProvider.SetImageDefaultSize();
            imgAvatar.WidthRequest = ImageSizeProvider.SetImageAvatarSize();
            imgAvatar.HeightRequest = ImageSizeProvider.SetImageAvatarSize();

            #region Buttons
            btnSI.FontSize = FontSizeProvider.SmallFont;
            btnSIShadow.FontSize = FontSizeProvider.SmallFont;
            btnSIShadow.Text = btnSI.Text;

            btnNO.FontSize = FontSizeProvider.SmallFont;
            btnNOShadow.FontSize = FontSizeProvider.SmallFont;
            btnNOShadow.Text = btnNO.Text;
            #endregion

            // On iOS, the title gets a top padding of 10, and the close-button margin set earlier
            // in this method is replaced.
            if (Device.RuntimePlatform.Equals(Device.iOS))
            {
                StackTxtPageTitle.Padding = new Thickness(0, 10, 0, 0);
                BtnModifyCloseLogin.Margin = ImageSizeProvider.SetClosePopUpMargin();
            }
        }
        public void StopTimerForAgeFilling()
        {
            try
            {
                // Exchange installs a fresh source and returns the previous one in a single atomic
                // step, and that previous one is then cancelled. Holders of the old token see
                // cancellation, while later reads of the field get an uncancelled source. Any
                // exception is ignored.
                Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
            }
            catch (Exception ex)
            {

            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((CreateProfilePageViewModel)BindingContext).EventFired = false;
            // EventFired is cleared every time the page appears. On iOS, the view model also
            // subscribes again on each appearance.
            if (Device.RuntimePlatform == "iOS")
            {
                ((CreateProfilePageViewModel)BindingContext).Subscribe();
            }
        }
        private void OverlayImageTapped(object sender, EventArgs e)
        {
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        /// <summary>
        /// Every branch returns true, so the system never performs its default back navigation. In
        /// edit mode, an open modify pop-up is closed first, and otherwise ModifyProfileCommand
        /// runs. In create mode, ImageCommand runs instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            CreateProfilePageViewModel bindingcontext = (CreateProfilePageViewModel)BindingContext;
            bindingcontext.EventFired = false;
            if (bindingcontext.IsEditProfile)
            {
                if (bindingcontext.ModifyPopUpVisible)
                {
                    bindingcontext.ModifyPopUpVisible = false;
                    return true;
                }
                else
                {
                    bindingcontext.ModifyProfileCommand.Execute();
                    return true;
                }
            }
            else
            {
                bindingcontext.ImageCommand.Execute();
                return true;
            }

        }
        private void TxtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only text of up to 30 characters is checked; longer text is left as it is. The
            // pattern allows ASCII letters, the listed accented vowels and spaces, and the empty
            // string matches because of the *.
            if (txtName.Text.Length <= 30)
            {
                Regex r = new Regex("^[a-zA-ZòóàáùúèéÀÁÈÉÌÍÒÓÙÚ ]*$");
                if (!r.IsMatch(txtName.Text))
                {
                    // For example, typing "Anna1" fails the match and the field goes back to
                    // "Anna". A null old value becomes "". The assignment raises TextChanged
                    // again, but the restored text passes.
                    txtName.Text = e.OldTextValue != null ? e.OldTextValue : "";
                }
            }
        }
        private async Task DisplayRequestForAllPermissionCamera()
        {
            #region For Camera
            /****** Camera permission ***********/
            try
            {
                // If the camera is not granted, a rationale alert is shown when the plugin asks
                // for one, and then a request is made.
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                if (status != PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Camera))
                    {
                        await DisplayAlert("Concedi l'uso della fotocamera", "", "OK");
                    }

                    //Request permission
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);

                    // If the result dictionary lacks the camera key, status keeps the value from
                    // the first check.
                    if (results.ContainsKey(Permission.Camera))
                        status = results[Permission.Camera];
                }


                // This block is reached only for statuses other than Granted, Denied and Unknown,
                // such as Restricted or Disabled in the plugin's enum. In that case the camera is
                // checked again and requested once more.
                if (status != PermissionStatus.Granted && status != PermissionStatus.Denied && status != PermissionStatus.Unknown)
                {
                    var permissionToAsk = new List<Permission>();
                    permissionToAsk.Add(Permission.Camera);

                    var permissionToRequest = new List<Permission>();

                    // The list holds only the camera, so at most one permission is re-requested.
                    // If it is already granted, an empty array is passed.
                    foreach (var permission in permissionToAsk)
                    {
                        var checkStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
                        if (checkStatus != PermissionStatus.Granted)
                        {
                            permissionToRequest.Add(permission);
                        }
                    }
                    await CrossPermissions.Current.RequestPermissionsAsync(permissionToRequest.ToArray());
                }
            }
            catch (Exception ex)
            {
            }
            #endregion
        }

    }
}
