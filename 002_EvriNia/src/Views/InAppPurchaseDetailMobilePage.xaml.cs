/*
 * Code-behind for a purchase detail page whose view model comes from the XAML-set binding context.
 * The constructor builds the XAML, takes that view model, hides the navigation bar and sizes
 * controls from shared providers. The terms and privacy handlers send a one-entry parameter
 * dictionary to the view model for navigation.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.Controls;
using EvriNia.Utilities;
using EvriNia.ViewModels;

namespace EvriNia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InAppPurchaseDetailMobilePage : ContentPage
	{
        private InAppPurchaseDetailPageViewModel _viewModel;
        public InAppPurchaseDetailMobilePage()
        {
            try
            {
                InitializeComponent();
                // The cast needs InitializeComponent to have run first, because the binding
                // context is only set once the XAML has been built.
                _viewModel = (InAppPurchaseDetailPageViewModel)BindingContext;
                NavigationPage.SetHasNavigationBar(this, false);
                InitPage();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The view model subscribes again on every appearance, but only on iOS.
            if (Device.RuntimePlatform == Device.iOS)
                _viewModel.Subscribe();
        }


        private void SetPropertyProduct()
        {
            // Adds the screen width as a query parameter, so an ImageUrl of "a.jpg" and a width of
            // 375 give "a.jpg?width=375".
            _viewModel.UrlImage = _viewModel.ProductItem.ImageUrl + "?width=" + App.ScreenWidth;
            _viewModel.Title = _viewModel.ProductItem.Title;
        }

        private void InitPage()
        {
            BtnCloseLogin.HeightRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnCloseLogin.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnCloseLogin.Margin = ImageSizeProvider.SetMarginCloseButton();
            TextTitle.FontSize = FontSizeProvider.LargeFont;
            TextDesc.FontSize = FontSizeProvider.MediumFont;
            MoreInfo.FontSize = FontSizeProvider.MediumFont;
            btnAbbonati.FontSize = FontSizeProvider.SetMediumFont();
            btnAbbonatiShadow.FontSize = FontSizeProvider.MediumFont;
            // The shadow button copies the main button's text after the XAML has set it, so both
            // show the same label.
            btnAbbonatiShadow.Text = btnAbbonati.Text;
        }


        void TitleDesc_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(Label.TextProperty.PropertyName))
            {
                var title = _viewModel.Title;
            }
        }

        void TermsAndConditionsClicked(object sender, EventArgs e)
        {
            ShowWebViewerPage("TermsAndConditions", BaseViewModel.AppContext.Configuration.Termsandconditions);
        }

        void PrivacyClicked(object sender, EventArgs e)
        {
            ShowWebViewerPage("Privacy", BaseViewModel.AppContext.Configuration.Privacy);
        }

        /// <summary>
        /// The key names the content and the value is its configured address, so the view model
        /// gets, for example, {"Privacy": privacy setting}. Nothing happens when the view model is
        /// null.
        /// </summary>
        private void ShowWebViewerPage(string contentName, string contentValue)
        {
            try
            {
                var navParameters = new System.Collections.Generic.Dictionary<string, string>();
                navParameters.Add(contentName, contentValue);
                _viewModel?.NavigationForSubscriptionPageEvents(navParameters);
            }
            catch (Exception)
            {
            }
        }
    }
}
