/*
 * Shows a parental gate inside a platform-proportioned grid and runs a stored action whenever the
 * embedded parentalGate raises its CommandAction. Each constructor builds the layout, sizes the
 * rounded box, close button and title from the size providers, and subscribes to the gate. The
 * constructor that takes an action also chains Close after it, so the view takes itself out of its
 * parent Grid once the caller's action has run.
 */
using System;
using System.Collections.Generic;
using EvriNia.Utilities;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public partial class ParentalControlPage : ContentView
    {
        /// <summary>
        /// Multicast delegate invoked by CommandActionevent; CommandAction reads and writes this
        /// same field.
        /// </summary>
        public Action parentalControlAction;

        public Action CommandAction
        {
            get { return parentalControlAction; }
            set { parentalControlAction = value; }
        }

        /// <summary>
        /// With this constructor nothing is assigned here, so CommandAction must be set before the
        /// gate fires.
        /// </summary>
        public ParentalControlPage()
        {
            InitializeComponent();
            Init();

            // Wide Android screens (width above 1820) enlarge the rounded box by 1.6 on top of the
            // provider sizes set in Init.
            if (Device.RuntimePlatform == "Android" && App.ScreenWidth > 1820)
            {
                RoundedBoxViewControl.Scale = 1.6;
            }

            parentalGate.CommandAction += CommandActionevent;
        }

        public ParentalControlPage(Action commandAction)
        {
            InitializeComponent();
            Init();

            if (Device.RuntimePlatform == "Android" && App.ScreenWidth > 1820)
            {
                RoundedBoxViewControl.Scale = 1.6;
            }

            parentalControlAction = commandAction;
            // Close is appended after the caller's delegate, so the caller's action runs first and
            // the view is removed afterwards.
            parentalControlAction += Close;
            parentalGate.CommandAction += CommandActionevent;
        }

        #region Layout
        private void Init()
        {
            SetLayout();

            GridAuthenticationPageOne.IsVisible = true;
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            CancelBtnLayoutiOS.Margin = ImageSizeProvider.SetMarginCloseButton();
            CancelBtnLayoutiOS.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtnLayoutiOS.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            TxtTitle.FontSize = FontSizeProvider.SetExtraLargeFont();
        }

        /// <summary>
        /// Rows and columns are added rather than replaced, so this relies on running once per
        /// instance. Each set of weights sums to 100; on Android the middle column takes 46 of 100
        /// parts of the width.
        /// </summary>
        private void SetLayout()
        {
            if (Device.RuntimePlatform == "Android")
            {
                MainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(10, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(10, GridUnitType.Star) });

                MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(27, GridUnitType.Star) });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(46, GridUnitType.Star) });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(27, GridUnitType.Star) });
            }
            else
            {
                MainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(11, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(78, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(11, GridUnitType.Star) });

                MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(21, GridUnitType.Star) });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(60, GridUnitType.Star) });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(19, GridUnitType.Star) });
            }
        }
        #endregion

        #region events

        /// <summary>
        /// The tap does something only when BindingContext is an InAppSubscriptionPageViewModel;
        /// with any other context it is ignored.
        /// </summary>
        public void CancelTapped(object sender, EventArgs e)
        {
            if (BindingContext is ViewModels.InAppSubscriptionPageViewModel)
            {
                (BindingContext as ViewModels.InAppSubscriptionPageViewModel).GoBackHomeCommand.Execute();
            }
        }

        void CommandActionevent()
        {
            parentalControlAction();
        }

        /// <summary>
        /// Requires the direct Parent to be a Grid; the cast fails for any other parent or for no
        /// parent.
        /// </summary>
        public void Close()
        {
            ((Grid)Parent).Children.Remove(this);
        }

        #endregion
    }
}
