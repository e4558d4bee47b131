/*
 * A no-network overlay that, on Android when the launcher-mode service reports that a deactivate
 * button should show, lets the user turn off launcher mode with a PIN or through a parental gate;
 * everywhere else it shows only the no-launcher step. Which panels are visible is reset to a
 * starting state by SetControlsForLauncehr at construction, on size changes while visible, and
 * from RestorePage. The buttons then move the user from Step0 to PIN entry in Step1, or to the
 * parental gate. Both confirmations end in DisableLauncehrQuitApp.
 */
using System;

using Xamarin.Forms;
using System.Threading.Tasks;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;
using EvriNia.IDependencyServices;
using EvriNia.Services;
using EvriNia.ViewModels;
using Unity;
using FFImageLoading.Forms;

namespace EvriNia.Controls
{


    public partial class NoNetworkMobilePage : ContentView
    {
        BaseViewModel _viewModel;

        public NoNetworkMobilePage()
        {
            InitializeComponent();
            this.SizeChanged += NoNetworkMobilePage_SizeChanged;
            SetControls();

            SetControlsForLauncehr();

            // The parental gate's confirmation is wired through its CommandAction, so passing the
            // gate goes straight to the launcher-disable call.
            parentalGate.CommandAction = new Action(BtnConfermaParentalGate);
        }
        void SetControls()
        {
            TxtTitle.FontSize = FontSizeProvider.SetExtraLargeFont();
            TxtDescriptionOne.FontSize = FontSizeProvider.SetSmallFont();


        }

        /// <summary>
        /// Android with the deactivate button starts at Step0; in every other case StepNoLauncher
        /// is shown. Step1, the gate and the error are always hidden, which discards any step the
        /// user had reached.
        /// </summary>
        void SetControlsForLauncehr()
        {
            
            if (Device.RuntimePlatform == Device.Android)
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

        /// <summary>
        /// Re-running the reset on size changes sends a visible view back to its first step
        /// whenever it is laid out again.
        /// </summary>
        void NoNetworkMobilePage_SizeChanged(object sender, EventArgs e)
        {
            if (this.IsVisible)
            {
                SetControlsForLauncehr();
            }
        }



        /// <summary>
        /// Checks every five seconds until a connection is reported, then hides the view. Each
        /// retry is a new call.
        /// </summary>
        async Task CheckConnection()
        {
            await Task.Delay(5000);

            if (!ConnectionService.CheckConection())
                CheckConnection();
            else
            {
                this.IsVisible = false;
            }
        }



        public void RestorePage()
        {
            SetControlsForLauncehr();
        }

        void CancelTapped(object sender, EventArgs e)
        {
            // Both branches hide the view; off Android its size requests are also zeroed.
            if (Device.RuntimePlatform == Device.Android)
            {
                this.IsVisible = false;
            }
            else
            {
                this.IsVisible = false;
                this.WidthRequest = 0;
                this.HeightRequest = 0;
            }
        }
        void OverlayImageTapped(object sender, EventArgs e)
        {
        }


        void BtnDeactiveLauncher(object sender, EventArgs e)
        {

            Step0.IsVisible = false;
            Step1.IsVisible = true;
        }
        void BtnConfermaParentalGate()
        {
            DependencyService.Get<ILauncherModeService>().DisableLauncehrQuitApp();
        }
        void BtnConfermaLauncher(object sender, EventArgs e)
        {
            //deove controllare il pin se è false setta errore 
            TxtErrorMessage.IsVisible = false;
            TxtPinInputAreaForward.Error = false;

            // A correct PIN disables launcher mode; a wrong one flags the input and shows the
            // error message.
            if (AccountCredential.CheckCredential(TxtPinInputAreaForward.Text))
            {
                DependencyService.Get<ILauncherModeService>().DisableLauncehrQuitApp();
            }
            else
            {
                TxtErrorMessage.IsVisible = true;

                // A handler is added on each failed attempt; any later edit clears the flag and
                // message.
                TxtPinInputAreaForward.TextChanged += (se, ee) =>
                {
                    TxtPinInputAreaForward.Error = false;
                    TxtErrorMessage.IsVisible = false;
                };
                TxtPinInputAreaForward.Error = true;

            }
        }

        /// <summary>
        /// Shows only the parental gate, as the way to proceed without the PIN.
        /// </summary>
        void BtnForgotPin(object sender, EventArgs e)
        {
            parentalGate.IsVisible = true;
            StepNoLauncher.IsVisible = false;
            Step0.IsVisible = false;
            Step1.IsVisible = false;
            TxtErrorMessage.IsVisible = false;
        }
    }
}
