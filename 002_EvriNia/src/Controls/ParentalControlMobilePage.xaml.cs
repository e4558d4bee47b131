/*
 * Wraps a parental gate in a dismissible view: when the gate raises CommandAction, the stored
 * action runs. With the action-taking constructor, that action is followed by removing this view
 * from its parent Grid. The cancel button is sized through ImageSizeProvider.
 */
using System;
using System.Collections.Generic;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParentalControlMobilePage : ContentView
    {
        public Action parentalControlAction;
        public Action CommandAction
        {
            get { return parentalControlAction; }
            set
            {
                parentalControlAction = value;
            }
        }
        public ParentalControlMobilePage()
        {
            this.InitializeComponent();
            Init();
            parentalGate.CommandAction += CommandActionevent;
        }

        public ParentalControlMobilePage(Action commandAction)
        {
            this.InitializeComponent();
            Init();
            this.parentalControlAction = commandAction;
            // Close is chained after the caller's action, so the caller's work runs before the
            // view removes itself.
            parentalControlAction += Close;
            parentalGate.CommandAction += CommandActionevent;
        }

        private void Init()
        {
            this.CancelBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            this.CancelBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            this.CancelBtn.Margin = ImageSizeProvider.SetMargin();
        }
        public void CancelTapped(object sender, System.EventArgs e)
        {
            // Any other binding context makes the cancel tap do nothing.
            if (this.BindingContext is InAppSubscriptionPageViewModel)
            {
                (this.BindingContext as InAppSubscriptionPageViewModel).GoBackHomeCommand.Execute();
            }
        }

        void CommandActionevent()
        {
           this.parentalControlAction.Invoke();
        }
        /// <summary>
        /// Expects the view's parent to be a Grid.
        /// </summary>
        public void Close()
        {
            (this.Parent as Grid).Children.Remove(this);
        }
    }
}
