/*
 * Builds a reusable Xamarin.Forms popup view whose bindable properties (title, description, button
 * labels, visibility flags and click actions) are forwarded into a CustomPopUpViewModel taken from
 * the view's BindingContext. The constructor runs InitializeComponent, then captures that view
 * model, then sizes the controls and wires the buttons. Every property-changed callback writes
 * through the captured view model, so it must be non-null before any of these properties changes.
 * Button clicks call the Action properties directly; the commands built for the view model are a
 * separate path.
 */
using System;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomPopUpMobilePage : ContentView
    {
        /// <summary>
        /// The default " " is not pushed to the view model, because a property-changed callback
        /// runs only when a value is set, not for the default; the view model keeps its own Title
        /// until one is assigned.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            "Title", typeof(string), typeof(CustomPopUpMobilePage), " ", BindingMode.TwoWay, null, titleTextPropertyChanged, null, null, null);
        /// <summary>
        /// Per instance, so each instance's property callbacks write into its own view model.
        /// </summary>
        private ViewModels.CustomPopUpViewModel _viewModel;
        public string Title
        {
            set { SetValue(TitleProperty, value);}
            get { return (string)GetValue(TitleProperty);}
        }
        /// <summary>
        /// Uses newValue.ToString(), so setting Title to null throws a NullReferenceException here
        /// instead of clearing the view model's title.
        /// </summary>
        private static void titleTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpMobilePage)bindable)._viewModel.Title = newValue.ToString();
        }

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
            "Description", typeof(string), typeof(CustomPopUpMobilePage), " ", BindingMode.TwoWay, null, DescriptionTextPropertyChanged, null, null, null);
        public string Description
        {
            set { SetValue(DescriptionProperty, value); }
            get { return (string)GetValue(DescriptionProperty); }
        }
        private static void DescriptionTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpMobilePage)bindable)._viewModel.Description = newValue.ToString();
        }

        /// <summary>
        /// The registered name "CommandActionOk" differs from the field name, and bindings in XAML
        /// resolve by that registered name.
        /// </summary>
        public static readonly BindableProperty ActionPropertyOk = BindableProperty.Create(
            "CommandActionOk", typeof(Action), typeof(CustomPopUpMobilePage), null, BindingMode.TwoWay, null, actionOkPropertyChanged, null, null);
        public Action CommandActionOk
        {
            set { SetValue(ActionPropertyOk, value); }
            get { return (Action)GetValue(ActionPropertyOk); }
        }
        /// <summary>
        /// Wraps the new Action in a fresh Prism DelegateCommand each time the property changes,
        /// replacing the view model's previous command.
        /// </summary>
        private static void actionOkPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpMobilePage)bindable)._viewModel.ActionOkCommand = new Prism.Commands.DelegateCommand((Action)newValue);
        }

        public static readonly BindableProperty ActionPropertyCancel = BindableProperty.Create(
            "CommandActionCancel", typeof(Action), typeof(CustomPopUpMobilePage), null, BindingMode.TwoWay, null, actionCancelPropertyChanged, null, null);
        public Action CommandActionCancel
        {
            set { SetValue(ActionPropertyCancel, value); }
            get { return (Action)GetValue(ActionPropertyCancel); }
        }
        private static void actionCancelPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpMobilePage)bindable)._viewModel.ActionCancelCommand = new Prism.Commands.DelegateCommand((Action)newValue);
        }

        public static readonly BindableProperty HaveSecondButtonProperty = BindableProperty.Create(
            "HaveSecondButton", typeof(bool), typeof(CustomPopUpMobilePage), false, BindingMode.TwoWay, null, haveSecondButtonPropertyChanged, null, null, null);
        public bool HaveSecondButton
        {
            set { SetValue(HaveSecondButtonProperty, value); }
            get { return (bool)GetValue(HaveSecondButtonProperty); }
        }
        private static void haveSecondButtonPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpMobilePage)bindable)._viewModel.HaveSecondButton = (bool)newValue;
        }

        /// <summary>
        /// Has no property-changed callback, so the view model never sees this action; it is only
        /// read by the click handler in SetButton.
        /// </summary>
        public static readonly BindableProperty ActionTCProperty = BindableProperty.Create(
            "ActionTC", typeof(Action), typeof(CustomPopUpMobilePage), null, BindingMode.TwoWay, null, null, null, null);
        public Action ActionTC
        {
            set { SetValue(ActionTCProperty, value); }
            get { return (Action)GetValue(ActionTCProperty); }
        }

        public static readonly BindableProperty ActionPrivacyProperty = BindableProperty.Create(
            "ActionPrivacy", typeof(Action), typeof(CustomPopUpMobilePage), null, BindingMode.TwoWay, null, null, null, null);
        public Action ActionPrivacy
        {
            set { SetValue(ActionPrivacyProperty, value); }
            get { return (Action)GetValue(ActionPrivacyProperty); }
        }

        /// <summary>
        /// The registered name "HaveTCPrivacyButton" matches the CLR property, not the field, which
        /// is what bindings use.
        /// </summary>
        public static readonly BindableProperty HaveTCPrivacyProperty = BindableProperty.Create(
            "HaveTCPrivacyButton", typeof(bool), typeof(CustomPopUpMobilePage), false, BindingMode.TwoWay, null, haaveTCPrivacyButtoPropertyChanged, null, null, null);
        public bool HaveTCPrivacyButton
        {
            set { SetValue(HaveTCPrivacyProperty, value); }
            get { return (bool)GetValue(HaveTCPrivacyProperty); }
        }
        private static void haaveTCPrivacyButtoPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpMobilePage)bindable)._viewModel.HaveTCPrivacyButton = (bool)newValue;
        }

        /// <summary>
        /// The padded default label is used both as the binding default and, via SetButton, as the
        /// initial button text.
        /// </summary>
        public static readonly BindableProperty ButtonOkTitleProperty = BindableProperty.Create(
            "ButtonOkTitle", typeof(string), typeof(CustomPopUpMobilePage), "  CONFERMA  ", BindingMode.TwoWay, null, buttonOkTitlePropertyChanged, null, null, null);
        public string ButtonOkTitle
        {
            set { SetValue(ButtonOkTitleProperty, value); }
            get { return (string)GetValue(ButtonOkTitleProperty); }
        }
        private static void buttonOkTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpMobilePage)bindable)._viewModel.ButtonOkTitle = newValue.ToString();
        }

        public static readonly BindableProperty ButtonCancellTitleProperty = BindableProperty.Create(
            "ButtonCancellTitle", typeof(string), typeof(CustomPopUpMobilePage), "PROSEGUI", BindingMode.TwoWay, null, buttonCancellTitlePropertyChanged, null, null, null);
        public string ButtonCancellTitle
        {
            set { SetValue(ButtonCancellTitleProperty, value); }
            get { return (string)GetValue(ButtonCancellTitleProperty); }
        }
        private static void buttonCancellTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomPopUpMobilePage)bindable)._viewModel.ButtonCancelTitle = newValue.ToString();
        }

        /// <summary>
        /// Order matters: _viewModel must be read after InitializeComponent, which is where the
        /// BindingContext gets its value, and before any property callback can run.
        /// </summary>
        public CustomPopUpMobilePage()
        {
            InitializeComponent();
            _viewModel = (EvriNia.ViewModels.CustomPopUpViewModel)BindingContext;
            SetControls();
            SetButton();
        }

        /// <summary>
        /// Applies platform-dependent sizes from the provider classes once at construction; later
        /// size changes are not tracked.
        /// </summary>
        private void SetControls()
        {
#region RoundedBox
                RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
                RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
                RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
#endregion
#region CiaoImagePopUp
            CiaoImage.HeightRequest = ImageSizeProvider.SetCiaoImageLargeHeight();
            CiaoImage.WidthRequest = ImageSizeProvider.SetCiaoImageLargeWidth();
            // Only iOS gets the extra icon and text margins; other platforms keep the margins from
            // the markup.
            if (Device.RuntimePlatform == Device.iOS)
            {
                CiaoImage.Margin = ImageSizeProvider.SetMarginCiaoIconIphoneIOS();
                Title1.Margin = ImageSizeProvider.SetMarginTextIOS();
                Description1.Margin = ImageSizeProvider.SetMarginTextIOS();
            }
#endregion

#region TextSizeProvider
            Title1.FontSize = FontSizeProvider.LargeFont;
            // Description text is two points smaller than the medium font, e.g. a MediumFont of 16
            // gives 14.
            Description1.FontSize = FontSizeProvider.MediumFont - 2;
#endregion
        }

        /// <summary>
        /// Copies text and visibility from the bindable properties at construction time, when they
        /// still hold their defaults ("  CONFERMA  ", "PROSEGUI", false, false); values set later
        /// reach the screen only through the view model.
        /// </summary>
        private void SetButton()
        {
            BtnConferma.Text = ButtonOkTitle;
            // The lambda reads CommandActionOk when clicked, not when wired, so an action assigned
            // after construction is the one invoked; if none has been set the call throws a
            // NullReferenceException.
            BtnConferma.Clicked += (s, ss) => CommandActionOk();

            cancelButton.Text = ButtonCancellTitle;
            // The cancel button starts hidden because HaveSecondButton defaults to false.
            cancelButton.IsVisible = HaveSecondButton;
            cancelButton.Clicked += (s, ss) => CommandActionCancel();

            // Hides the whole terms-and-privacy button grid unless HaveTCPrivacyButton is true at
            // this point.
            GridWhiteButton.IsVisible = HaveTCPrivacyButton;
            // Both handlers invoke ActionTC and ActionPrivacy directly, since those properties
            // have no view model counterpart.
            BtnTermsAndConditions.Clicked += (s, ss) => ActionTC();
            BtnPrivacy.Clicked += (s, ss) => ActionPrivacy();
        }
    }
}
