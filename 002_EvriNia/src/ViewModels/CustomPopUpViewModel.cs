using Prism.Commands;
using Prism.Mvvm;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Texts, buttons and actions of the custom pop-up; the pop-up control creates it in XAML and
    /// fills it from its own bindable properties.
    /// </summary>
    public class CustomPopUpViewModel : BindableBase
    {
        /// <summary>
        /// Every field starts null or false until the pop-up control copies its own values in.
        /// </summary>
        private string title;
        private string description;
        private string buttonOkTitle;
        private string buttonCancelTitle;
        private bool haveSecondButton;
        private bool haveTCPrivacyButton;
        private DelegateCommand actionOkCommand;
        private DelegateCommand actionCancelCommand;

        public string Title
        {
            get { return title; }
            // SetProperty raises PropertyChanged only when the value differs, so setting the same
            // text twice redraws nothing.
            set { SetProperty(ref title, value); }
        }

        public string Description
        {
            get { return description; }
            set { SetProperty(ref description, value); }
        }

        public string ButtonOkTitle
        {
            get { return buttonOkTitle; }
            set { SetProperty(ref buttonOkTitle, value); }
        }

        public string ButtonCancelTitle
        {
            get { return buttonCancelTitle; }
            set { SetProperty(ref buttonCancelTitle, value); }
        }

        public bool HaveSecondButton
        {
            get { return haveSecondButton; }
            set { SetProperty(ref haveSecondButton, value); }
        }

        public bool HaveTCPrivacyButton
        {
            get { return haveTCPrivacyButton; }
            set { SetProperty(ref haveTCPrivacyButton, value); }
        }

        /// <summary>
        /// The commands notify on change, so the control can replace them after the bindings are in
        /// place.
        /// </summary>
        public DelegateCommand ActionOkCommand
        {
            get { return actionOkCommand; }
            set { SetProperty(ref actionOkCommand, value); }
        }

        public DelegateCommand ActionCancelCommand
        {
            get { return actionCancelCommand; }
            set { SetProperty(ref actionCancelCommand, value); }
        }

        /// <summary>
        /// XAML creates this view model, which is why it needs a parameterless constructor.
        /// </summary>
        public CustomPopUpViewModel()
        {
        }
    }
}
