/*
 * Builds a reusable popup view with a title, a description, a confirm button, an optional second
 * button and an optional pair of terms and privacy buttons. Each bindable property that has a
 * change handler forwards its new value into the CustomPopUpViewModel taken from the
 * BindingContext, wrapping Action values in Prism DelegateCommands. The constructor sizes the
 * controls through the provider classes, adds platform-specific grid proportions and wires the
 * buttons. Button texts and visibility are copied once during construction, while the click
 * handlers look up their Action only when a button is pressed.
 */
using System;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Prism.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Transformations;

namespace EvriNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomPopUpPage : ContentView
    {
        /// <summary>
        /// Held per instance. The handlers below use the bindable argument to write to the view
        /// model of the popup whose property changed.
        /// </summary>
        private CustomPopUpViewModel _viewModel;
        #region Properties

        /// <summary>
        /// The default is a single space, not empty, and the change handler pushes every new value
        /// into the view model as a string.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create("Title", typeof(string), typeof(CustomPopUpPage), " ", BindingMode.OneWay, null, titleTextPropertyChanged);

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Runs only when the value actually changes, so setting the default again does not reach
        /// the view model.
        /// </summary>
        private static void titleTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpPage)bindable)._viewModel.Title = newValue.ToString();
        }

        public static readonly BindableProperty DescriptionProperty =
           BindableProperty.Create("Description", typeof(string), typeof(CustomPopUpPage), " ", BindingMode.OneWay, null, DescriptionTextPropertyChanged);

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        private static void DescriptionTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpPage)bindable)._viewModel.Description = newValue.ToString();
        }

        /// <summary>
        /// Registered under the name CommandActionOk, which matches the CLR property, so bindings
        /// use that name rather than the field name.
        /// </summary>
        public static readonly BindableProperty ActionPropertyOk =
           BindableProperty.Create("CommandActionOk", typeof(Action), typeof(CustomPopUpPage), null, BindingMode.OneWay, null, actionOkPropertyChanged);

        public Action CommandActionOk
        {
            get { return (Action)GetValue(ActionPropertyOk); }
            set { SetValue(ActionPropertyOk, value); }
        }

        /// <summary>
        /// Each new Action replaces the view model's command with a fresh DelegateCommand, so a
        /// binding in the popup's content sees a new command object on every change.
        /// </summary>
        private static void actionOkPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpPage)bindable)._viewModel.ActionOkCommand = new DelegateCommand((Action)newValue);
        }

        public static readonly BindableProperty ActionPropertyCancel =
           BindableProperty.Create("CommandActionCancel", typeof(Action), typeof(CustomPopUpPage), null, BindingMode.OneWay, null, actionCancelPropertyChanged);

        public Action CommandActionCancel
        {
            get { return (Action)GetValue(ActionPropertyCancel); }
            set { SetValue(ActionPropertyCancel, value); }
        }

        private static void actionCancelPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpPage)bindable)._viewModel.ActionCancelCommand = new DelegateCommand((Action)newValue);
        }

        /// <summary>
        /// Defaults to false, so the second button is hidden unless a caller turns it on.
        /// </summary>
        public static readonly BindableProperty HaveSecondButtonProperty =
           BindableProperty.Create("HaveSecondButton", typeof(bool), typeof(CustomPopUpPage), false, BindingMode.OneWay, null, haveSecondButtonPropertyChanged);

        public bool HaveSecondButton
        {
            get { return (bool)GetValue(HaveSecondButtonProperty); }
            set { SetValue(HaveSecondButtonProperty, value); }
        }

        private static void haveSecondButtonPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpPage)bindable)._viewModel.HaveSecondButton = (bool)newValue;
        }

        #region Added for Privacy
        /// <summary>
        /// Neither this nor ActionPrivacy has a change handler. The view model never receives these
        /// actions, and only the click handlers in SetButton call them.
        /// </summary>
        public static readonly BindableProperty ActionTCProperty =
           BindableProperty.Create("ActionTC", typeof(Action), typeof(CustomPopUpPage), null, BindingMode.OneWay, null);

        public Action ActionTC
        {
            get { return (Action)GetValue(ActionTCProperty); }
            set { SetValue(ActionTCProperty, value); }
        }

        public static readonly BindableProperty ActionPrivacyProperty =
          BindableProperty.Create("ActionPrivacy", typeof(Action), typeof(CustomPopUpPage), null, BindingMode.OneWay, null);

        public Action ActionPrivacy
        {
            get { return (Action)GetValue(ActionPrivacyProperty); }
            set { SetValue(ActionPrivacyProperty, value); }
        }

        /// <summary>
        /// Registered as HaveTCPrivacyButton, matching the CLR property, and forwarded to the view
        /// model on change.
        /// </summary>
        public static readonly BindableProperty HaveTCPrivacyProperty =
          BindableProperty.Create("HaveTCPrivacyButton", typeof(bool), typeof(CustomPopUpPage), false, BindingMode.OneWay, null, haveTCPrivacyButtoPropertyChanged);

        public bool HaveTCPrivacyButton
        {
            get { return (bool)GetValue(HaveTCPrivacyProperty); }
            set { SetValue(HaveTCPrivacyProperty, value); }
        }

        private static void haveTCPrivacyButtoPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpPage)bindable)._viewModel.HaveTCPrivacyButton = (bool)newValue;
        }
        #endregion

        /// <summary>
        /// The padding spaces in the default are part of the displayed text.
        /// </summary>
        public static readonly BindableProperty ButtonOkTitleProperty =
           BindableProperty.Create("ButtonOkTitle", typeof(string), typeof(CustomPopUpPage), "  CONFERMA   ", BindingMode.OneWay, null, buttonOkTitlePropertyChanged);

        public string ButtonOkTitle
        {
            get { return (string)GetValue(ButtonOkTitleProperty); }
            set { SetValue(ButtonOkTitleProperty, value); }
        }

        private static void buttonOkTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpPage)bindable)._viewModel.ButtonOkTitle = newValue.ToString();
        }

        public static readonly BindableProperty ButtonCancellTitleProperty =
          BindableProperty.Create("ButtonCancellTitle", typeof(string), typeof(CustomPopUpPage), "PROSEGUI", BindingMode.OneWay, null, buttonCancellTitlePropertyChanged);

        public string ButtonCancellTitle
        {
            get { return (string)GetValue(ButtonCancellTitleProperty); }
            set { SetValue(ButtonCancellTitleProperty, value); }
        }

        private static void buttonCancellTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpPage)bindable)._viewModel.ButtonCancelTitle = newValue.ToString();
        }
        #endregion

        public CustomPopUpPage()
        {
            // Must run first: it creates the named controls used below and sets the BindingContext
            // that is read on the next line.
            InitializeComponent();
            // Stores the view model from the BindingContext so the static change handlers can
            // reach it through the bindable argument.
            _viewModel = (CustomPopUpViewModel)BindingContext;
            SetControls();
            SetLayout();
            SetButton();
            // The comparison is strict. A ScreenWidth of 2560 enlarges the box by half, while
            // exactly 1920 leaves it at scale 1.
            if (Device.RuntimePlatform == "Android" && App.ScreenWidth > 1920)
            {
                RoundedBoxViewControl.Scale = 1.5;
            }
        }
        /// <summary>
        /// Adds three rows and three star-sized columns whose weights each add up to 100, so every
        /// weight is a percentage of the available space. The content is presumably placed in the
        /// middle cell.
        /// </summary>
        private void SetLayout()
        {
            // On Android the middle row takes 80 percent of the height and the middle column 46
            // percent. With a width of 1000, the columns come out at 270, 460 and 270, centred.
            if (Device.RuntimePlatform == "Android")
            {
                MainGrid.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(10, GridUnitType.Star)
                });
                MainGrid.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(80, GridUnitType.Star)
                });
                MainGrid.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(10, GridUnitType.Star)
                });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(27, GridUnitType.Star)
                });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(46, GridUnitType.Star)
                });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(27, GridUnitType.Star)
                });
                // Returning here keeps the non-Android definitions below from being added on top
                // of the Android ones.
                return;
            }
            MainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(11, GridUnitType.Star)
            });
            MainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(78, GridUnitType.Star)
            });
            MainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(11, GridUnitType.Star)
            });
            // The columns are 21, 60 and 19, so the middle cell sits slightly left of centre. With
            // a width of 1000, the columns come out at 210, 600 and 190.
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(21, GridUnitType.Star)
            });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(60, GridUnitType.Star)
            });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(19, GridUnitType.Star)
            });

        }

        private void SetControls()
        {
            // Height and width come from the same provider call, so the rounded box is always
            // square.
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            CiaoImage.HeightRequest = ImageSizeProvider.SetCiaoImageLargeHeight();
            CiaoImage.WidthRequest = ImageSizeProvider.SetCiaoImageLargeWidth();
            Title1.FontSize = FontSizeProvider.LargeFont;
            Description1.FontSize = FontSizeProvider.MediumFont;
        }

        private void SetButton()
        {
            // These values are read during construction, before any caller-set value can have
            // arrived, so they are the property defaults. Later changes reach the screen only
            // through the view model handlers.
            BtnConferma.Text = ButtonOkTitle;
            cancelButton.Text = ButtonCancellTitle;

            // The lambda reads CommandActionOk when the button is clicked, not when it is
            // subscribed, so an action assigned after construction is still the one that runs.
            BtnConferma.Clicked += (s, ss) => CommandActionOk.Invoke();

            // Like the texts, this flag holds the construction-time value, which is false by
            // default.
            cancelButton.IsVisible = HaveSecondButton;
            cancelButton.Clicked += (s, ss) => CommandActionCancel.Invoke();

            // A single flag shows or hides the grid holding both the terms and privacy buttons.
            GridWhiteButton.IsVisible = HaveTCPrivacyButton;
            // These two buttons call the Action properties directly, since those actions are never
            // passed to the view model.
            BtnTermsAndConditions.Clicked += (s, ss) => ActionTC.Invoke();
            BtnPrivacy.Clicked += (s, ss) => ActionPrivacy.Invoke();
        }
    }
}
