/*
 * Shows a full-screen page with a light-blue gradient and no navigation bar, and passes its
 * lifecycle and back-button events to the bound view model. On iOS the view model subscribes each
 * time the page appears, and the back button runs the view model's cancel command.
 */
using Prism.Mvvm;
using EvriNia.Controls;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PinRegisterationPage : GradientContentPage
    {
        public PinRegisterationPage()
        {
            InitializeComponent();
            //hide Navigation bar
            NavigationPage.SetHasNavigationBar(this, false);

            // Gradient runs from the darker blue StartColor to the paler EndColor.
            StartColor = Xamarin.Forms.Color.FromHex("#47aeff");
            EndColor = Xamarin.Forms.Color.FromHex("#deecff");
            SetControls();
        }

        void SetControls()
        {
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The cast throws if BindingContext is not a PinRegisterationPageViewModel.
            if (Device.RuntimePlatform == Device.iOS)
            {
                ((PinRegisterationPageViewModel)BindingContext).Subscribe();
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            ((PinRegisterationPageViewModel)BindingContext).CancelCommand.Execute();
            // Returning true consumes the press, so the page leaves only if the cancel command
            // navigates away.
            return true;
        }
    }
}
