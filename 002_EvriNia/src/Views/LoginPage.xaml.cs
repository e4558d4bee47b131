/*
 * Code-behind for a login page with a gradient background, driven by a LoginPageViewModel taken
 * from the page's BindingContext. The constructor sizes controls through the size providers,
 * builds a platform-specific star grid for the PIN notification and sends the password keyboard's
 * Enter to the view model's ForwardCommand. The page restyles the forward button whenever its
 * IsEnabled changes and clears the view model's EventFired flag on each appearance. It turns the
 * hardware back button into either closing the PIN notification or cancelling login.
 */
using System;
using System.ComponentModel;
using EvriNia.Controls;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : GradientContentPage
    {
        #region Fields

        private LoginPageViewModel _viewModel;

        #endregion

        #region Constructors

        public LoginPage()
        {
            InitializeComponent();

            // BindingContext is set by the XAML loaded in InitializeComponent, so this cast must
            // come after it, and it throws if the context is not a LoginPageViewModel.
            _viewModel = (LoginPageViewModel)BindingContext;

            StartColor = Color.FromHex("#47aeff");

            EndColor = Color.FromHex("#deecff");

            NavigationPage.SetHasNavigationBar(this, false);

            SetLayoutForPinNotification();

            SetControls();

            // Only Android screens wider than 1920 get the rounded box scaled by 1.5, on top of
            // the sizes applied in SetControls.
            if (Device.RuntimePlatform == "Android" && App.ScreenWidth > 1920)
            {
                RoundedBoxViewControl.Scale = 1.5;
            }

            // event for "Enter" click on password keyboard
            txtPinInputAreaForward.Completed += (s, e) =>
            {
                // Uses the view model cached at construction, so if BindingContext is replaced
                // later, Enter still reaches the original view model.
                _viewModel.ForwardCommand.Execute();
            };
        }

        #endregion

        #region Methods
        private void SetControls()
        {
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();

            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();

            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();

            CancelBtnLayout.Margin = ImageSizeProvider.SetMarginCloseButton();

            TxtInfo.FontSize = FontSizeProvider.SetExtraLargeFont();

            TxtDescription.FontSize = FontSizeProvider.SetLargeFont();

            // The handler reacts only to later changes, so the button's initial look comes from
            // XAML until IsEnabled first changes.
            btnForward.PropertyChanged += BtnForward_PropertyChanged;
        }

        private void BtnForward_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsEnabled"))
            {
                // Enabled gives a white button with light-blue text, and disabled gives grey on
                // grey.
                btnForward.BackgroundColor = btnForward.IsEnabled ? Color.FromHex("#ffffff") : Color.FromHex("#777777");
                btnForward.TextColor = btnForward.IsEnabled ? Color.FromHex("#4cb0fe") : Color.FromHex("#BBBBBB");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ((LoginPageViewModel)BindingContext).EventFired = false;
            
            // Subscribe runs only on iOS, and it runs again each time the page appears.
            if (Device.RuntimePlatform == "iOS")
            {
                ((LoginPageViewModel)BindingContext).Subscribe();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        private void SetLayoutForPinNotification()
        {
            if (Device.RuntimePlatform == "Android")
            {
                // Star sizes 10/80/10 give the middle row 80% of the grid height, and the 27/46/27
                // columns give the centre 46% of the width.
                GridPinNotification.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                GridPinNotification.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
                GridPinNotification.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });

                GridPinNotification.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
                GridPinNotification.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(46, GridUnitType.Star) });
                GridPinNotification.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
            }
            else
            {
                // On other platforms the 21/60/19 columns leave the centre column 2% wider on the
                // left margin than on the right.
                GridPinNotification.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
                GridPinNotification.RowDefinitions.Add(new RowDefinition { Height = new GridLength(78, GridUnitType.Star) });
                GridPinNotification.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });

                GridPinNotification.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) });
                GridPinNotification.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
                GridPinNotification.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(19, GridUnitType.Star) });
            }
        }

        /// <summary>
        /// Returning true always consumes the press, so the system never pops this page by itself.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // A back press first dismisses a visible PIN notification, and only when none is shown
            // does it cancel the login.
            if (GridPinNotification.IsVisible)
            {
                ((LoginPageViewModel)BindingContext).IsPinNotificationVisible = false;
                ((LoginPageViewModel)BindingContext).EventFired = false;
            }
            else
            {
                ((LoginPageViewModel)BindingContext).CancelLoginCommand.Execute();
            }

            return true;
        }

        #endregion
    }
}
