/*
 * Sets up a purchase detail page without a navigation bar, whose view model comes from the XAML
 * binding context. The constructor captures that view model and sizes named XAML elements from
 * provider values. On iOS, each appearance calls the view model's Subscribe. A helper copies the
 * product's title and a width-sized image URL.
 */
using System;
using System.Collections.Generic;
using Unity;
using Prism.Unity;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;

using Prism.Mvvm;
using Prism.Navigation;

using Prism.Events;

using EvriNia.Controls;
using EvriNia.Services;
using EvriNia.Views;
using EvriNia.Utilities;
using EvriNia.ViewModels;

using FFImageLoading.Forms;
using System.ComponentModel;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InAppPurchaseDetailPage : ContentPage
    {
        public Dictionary<string, string> PageParameters { get; set; }

        InAppPurchaseDetailPageViewModel _viewModel;
        public InAppPurchaseDetailPage()
        {
            InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

            // The cast depends on InitializeComponent having set BindingContext, so it must follow
            // that call.
            _viewModel = (InAppPurchaseDetailPageViewModel)this.BindingContext;

            InitPage();
        }

        protected override void OnAppearing()
        {
           
			base.OnAppearing();

            if (Device.RuntimePlatform == Device.iOS)
            {
                // This runs on every appearance, not once per page.
                _viewModel.Subscribe();
            }

        }

        private void SetPropertyProduct()
        {
            // ProductItem must be non-null; an ImageUrl of "img.png" with ScreenWidth 375 gives
            // "img.png?width=375".
            _viewModel.UrlImage = _viewModel.ProductItem.ImageUrl + "?width=" + App.ScreenWidth.ToString();
            _viewModel.Title = _viewModel.ProductItem.Title;
        }

        private void InitPage()
        {
            
            BtnCloseLogin.Margin = ImageSizeProvider.SetMarginCloseButton();


            TextTitle.FontSize = FontSizeProvider.LargeFont;
            TextDesc.FontSize = FontSizeProvider.MediumFont;

            MoreInfo.FontSize = FontSizeProvider.MediumFont;

            BtnTermsAndConditions.FontSize = FontSizeProvider.MicroFont;
            BtnPrivacy.FontSize = FontSizeProvider.MicroFont;
           
        }

        private void TitleDesc_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }
    }
}
