/*
 * A dismissable panel that explains launcher mode and, on confirmation, either turns launcher mode
 * on or hands navigation to the hosting view model. The constructor checks device qualification
 * only on Android, so on other platforms _isQualified stays false. Both SetTitleText and the
 * confirm handler branch on that flag, so it must be set before SetTitleText runs.
 */
using System.Collections.Generic;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.IDependencyServices;

namespace EvriNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LauncherInfoMobilePage : ContentView
    {
        /// <summary>
        /// Defaults to false, so non-Android devices always get the alternate text and the
        /// navigation path.
        /// </summary>
        protected bool _isQualified;

        public LauncherInfoMobilePage()
        {
            this.InitializeComponent();

            if (Device.RuntimePlatform == "Android")
            {
                _isQualified = DependencyService.Get<ILauncherModeService>().IsDeviceQualified();
            }

            // These calls come after InitializeComponent because both write to elements named in
            // the XAML, and after the qualification check because SetTitleText reads the flag.
            SetControls();
            SetTitleText();
        }

        void SetControls()
        {
            CancelBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            CancelBtn.Margin = ImageSizeProvider.SetMargin();
        }

        void SetTitleText()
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

        void BtnConfermaLauncher(object sender, System.EventArgs e)
        {
            if(_isQualified)
            {
                DependencyService.Get<IADBMobileService>().TrackAction(Constants.SICUREZZABIMBOOK, new Dictionary<string, object>(), BaseViewModel.AppContext);
                DependencyService.Get<ILauncherModeService>().ActiveLauncherMode();
            }
            else
            {
                // Only these two view model types are handled; any other binding context makes the
                // tap do nothing in this branch.
                if(BindingContext is ProfileManagePageViewModel)
                {
                    (BindingContext as ProfileManagePageViewModel).NavigateToLauncherStep();
                }

                if (BindingContext is TutorialPageViewModel)
                {
                    (BindingContext as TutorialPageViewModel).NavigateToLauncherStep();
                }
            }
        }
        
        void CancelTapped(object sender, System.EventArgs e)
        {
            // Hides the panel instead of removing it, so the same instance can be shown again.
            IsVisible = false;
        }
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);


            // Each positive-size allocation records the state, so it may be tracked more than once
            // per display.
            if (width > 0 && height > 0)
            {
                BaseViewModel.ADBMobileService.TrackState(Constants.AREAGRANDISICUREZZA, new Dictionary<string, object>(), BaseViewModel.AppContext);                
            }
        }
    }
}
