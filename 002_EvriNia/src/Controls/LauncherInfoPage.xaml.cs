/*
 * Shows launcher-mode information with a close button and a confirm action. On Android the
 * constructor asks the platform launcher service whether the device qualifies, and that flag picks
 * both the description text and what confirming does: switch launcher mode on directly, or pass
 * control to the binding context's view model to navigate to a launcher step. Control sizes come
 * from shared size providers. A tracking state is sent each time the view gets a nonzero size.
 */
using System;
using System.Collections.Generic;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class LauncherInfoPage : ContentView
    {
        /// <summary>
        /// Stays false on every platform other than Android, so those platforms get the TextHuawei
        /// text and the navigation branch.
        /// </summary>
        protected bool _isQualified;

        public LauncherInfoPage()
        {
            InitializeComponent();
            // The flag must be set before SetTitleText runs, because that method reads it.
            if (Device.RuntimePlatform == Device.Android)
            {
                _isQualified = DependencyService.Get<EvriNia.IDependencyServices.ILauncherModeService>().IsDeviceQualified();
            }
            SetControls();
            SetTitleText();

            // Only Android screens wider than 1920 get the enlarged box, on top of the sizes set
            // in SetControls.
            if (Device.RuntimePlatform == Device.Android && App.ScreenWidth > 1920)
            {
                RoundedBoxViewControl.Scale = 1.5;
            }
        }

        private void SetControls()
        {
            // Height and width come from the same provider call, so the box stays square.
            RoundedBoxViewControl.HeightRequest = Utilities.ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = Utilities.ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = Utilities.ControlSizeProvider.SetRoundedBoxCornerRadius();
            BtnCloseLayout.Margin = Utilities.ImageSizeProvider.SetMarginCloseButton();
            BtnCloseLayout.HeightRequest = Utilities.ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnCloseLayout.WidthRequest = Utilities.ImageSizeProvider.SetCloseButtonMediumWidth();
            TextDescription.FontSize = Utilities.FontSizeProvider.LargeFont;
        }

        private void SetTitleText()
        {
            if (_isQualified)
            {
                TextDescription.Text = LauncherInfoLabels.Text;
            }
            else
            {
                TextDescription.Text = LauncherInfoLabels.TextHuawei;
            }
        }

        private void BtnConfermaLauncher(object sender, EventArgs e)
        {
            if (_isQualified)
            {
                DependencyService.Get<IDependencyServices.ILauncherModeService>().ActiveLauncherMode();
            }
            else
            {
                // The two type checks run independently; if the binding context is neither view
                // model, confirming does nothing.
                if (BindingContext is ProfileManagePageViewModel)
                {
                    (BindingContext as ProfileManagePageViewModel).NavigateToLauncherStep();
                }
                if (BindingContext is TutorialPageViewModel)
                {
                    (BindingContext as TutorialPageViewModel).NavigateToLauncherStep();
                }
            }
        }

        private void CancelTapped(object sender, EventArgs e)
        {
            // Only hides the view, so reshowing it keeps its text and sizes.
            this.IsVisible = false;
        }

        private void OverlayImageTapped(object sender, EventArgs e)
        {
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Zero-size layout passes are skipped, so tracking is sent only once the view has real
            // space.
            if (width > 0 && height > 0)
            {
                BaseViewModel.ADBMobileService.TrackState(Constants.AREAGRANDISICUREZZA, new Dictionary<string, object>(), BaseViewModel.AppContext);
            }
        }
    }
}
