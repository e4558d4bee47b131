/*
 * An overlay view shown while the device is offline, which on Android can also lead the user to
 * switch off launcher mode. The constructor lays out a three-by-three star grid whose proportions
 * depend on the platform, sizes the rounded box, and picks the first panel to show. Panel
 * selection depends on the platform and on whether the launcher service reports that the
 * deactivate button should be shown. Both the PIN check and the parental gate end in the same
 * launcher service call, which disables the launcher and quits the app.
 */
using System;
using System.Threading.Tasks;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using EvriNia.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    public partial class NoNetworkPage : ContentView
    {
        public NoNetworkPage()
        {
            // Must run first, since every following call touches elements declared in the XAML.
            InitializeComponent();
            SetLayoutForOfflineGrid();
            SetControlsForLauncehr();
            // Each resize re-runs panel selection, so any step the user had reached is reset.
            SizeChanged += NoNetworkMobilePage_SizeChanged;
            RoundedBoxView.HeightRequest = Utilities.ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxView.WidthRequest = Utilities.ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxView.CornerRadius = Utilities.ControlSizeProvider.SetRoundedBoxCornerRadius();
            // On wide Android screens the computed size is scaled up by a further factor of 1.5.
            if (Device.RuntimePlatform == "Android" && App.ScreenWidth > 1820)
                RoundedBoxView.Scale = 1.5;
            // Confirming the parental gate has the same effect as entering a correct PIN.
            parentalGate.CommandAction = BtnConfermaParentalGate;
        }

        private void NoNetworkMobilePage_SizeChanged(object sender, EventArgs e)
        {
            // A hidden view skips this, so resizing while it is hidden leaves the panels
            // unchanged.
            if (this.IsVisible)
            {
                SetControlsForLauncehr();
            }
        }

        async Task CheckConnection()
        {
            // Polls every five seconds. The retry is started without being awaited, so each retry
            // runs as a separate task until a check succeeds and the view hides itself.
            await Task.Delay(5000);
            if (!ConnectionService.CheckConection())
                CheckConnection();
            else
                IsVisible = false;
        }

        private void SetControlsForLauncehr()
        {
            // Only Android with the deactivate button enabled shows Step0; every other case shows
            // StepNoLauncher. Step1, the parental gate and the error text are hidden in all cases.
            if (Device.RuntimePlatform == "Android")
            {
                if (DependencyService.Get<ILauncherModeService>().ShowDeactiveButton())
                {
                    StepNoLauncher.IsVisible = false;
                    Step0.IsVisible = true;
                    Step1.IsVisible = false;
                    parentalGate.IsVisible = false;
                    TxtErrorMessage.IsVisible = false;
                }
                else
                {
                    StepNoLauncher.IsVisible = true;
                    Step0.IsVisible = false;
                    Step1.IsVisible = false;
                    parentalGate.IsVisible = false;
                    TxtErrorMessage.IsVisible = false;
                }
            }
            else
            {
                StepNoLauncher.IsVisible = true;
                Step0.IsVisible = false;
                Step1.IsVisible = false;
                parentalGate.IsVisible = false;
                TxtErrorMessage.IsVisible = false;
            }
        }

        private void SetLayoutForOfflineGrid()
        {
            if (Device.RuntimePlatform == "Android")
            {
                // Star weights are relative: rows 10:80:10 give the middle row 80% of the height,
                // and columns 27:46:27 centre a band 46% wide. The definitions are appended to
                // whatever the grid already holds.
                GridOffline.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                GridOffline.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
                GridOffline.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });

                GridOffline.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
                GridOffline.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(46, GridUnitType.Star) });
                GridOffline.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
            }
            else
            {
                // The middle column spans 21% to 81% of the width, so it sits one percent right of
                // centre.
                GridOffline.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
                GridOffline.RowDefinitions.Add(new RowDefinition { Height = new GridLength(78, GridUnitType.Star) });
                GridOffline.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });

                GridOffline.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) });
                GridOffline.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
                GridOffline.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(19, GridUnitType.Star) });
            }
        }

        /// <summary>
        /// Lets callers outside the view return it to its starting panel.
        /// </summary>
        public void RestorePage()
        {
            SetControlsForLauncehr();
        }

        private void BtnConfermaParentalGate()
        {
            var service = DependencyService.Get<ILauncherModeService>();
            service.DisableLauncehrQuitApp();
        }

        /// <summary>
        /// Moves from the deactivate prompt to the PIN entry step.
        /// </summary>
        private void BtnDeactiveLauncher(object sender, EventArgs e)
        {
            Step0.IsVisible = false;
            Step1.IsVisible = true;
        }

        private void BtnConfermaLauncher(object sender, EventArgs e)
        {
            // Clears the result of any earlier attempt before the new check.
            TxtErrorMessage.IsVisible = false;
            TxtPinInputAreaForward.Error = false;

            if (AccountCredential.CheckCredential(TxtPinInputAreaForward.Text))
            {
                var service = DependencyService.Get<ILauncherModeService>();
                service.DisableLauncehrQuitApp();
            }
            else
            {
                TxtErrorMessage.IsVisible = true;
                // The error clears on the next edit. A new handler is attached on each failed
                // attempt.
                TxtPinInputAreaForward.TextChanged += (se, ee) =>
                {
                    TxtPinInputAreaForward.Error = false;
                    TxtErrorMessage.IsVisible = false;
                };
                TxtPinInputAreaForward.Error = true;
            }
        }

        private void BtnForgotPin(object sender, EventArgs e)
        {
            // Shows the parental gate on its own; its confirm action was set in the constructor.
            parentalGate.IsVisible = true;
            StepNoLauncher.IsVisible = false;
            Step0.IsVisible = false;
            Step1.IsVisible = false;
            TxtErrorMessage.IsVisible = false;

        }
        private void OverlayImageTapped(object sender, EventArgs e)
        {
        }
    }
}
