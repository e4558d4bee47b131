/*
 * Mobile notification page that hides the navigation bar and hands hardware back presses to its
 * view model.
 */
using EvriNia.ViewModels;

using Xamarin.Forms;

namespace EvriNia.Views
{
    public partial class NotificationMobilePage : ContentPage
    {
        #region Declaration

        private NotificationPageViewModel _viewModel;

        #endregion

        #region Constructors

        public NotificationMobilePage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // Read after InitializeComponent so that the binding context set in XAML exists.
            _viewModel = BindingContext as NotificationPageViewModel;
        }

        #endregion

        #region Methods

        protected override bool OnBackButtonPressed()
        {
            _viewModel.NavigationFlow();

            // Returning true marks the press as handled, which suppresses the default back
            // navigation.
            return true;
        }

        #endregion
    }
}
