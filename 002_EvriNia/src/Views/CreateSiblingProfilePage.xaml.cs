/*
 * Gradient page that, when shown, drops every earlier page from the navigation stack, subscribes
 * its view model on iOS only, and sends the hardware back button to the view model's No method.
 */
using System;
using System.Linq;
using Xamarin.Auth;
using Xamarin.Forms;
using Unity; 
using EvriNia.ViewModels;
using EvriNia.Controls;
using Prism.Events;
using EvriNia.Utilities;
using Plugin.Connectivity;
using EvriNia.Services;

namespace EvriNia.Views
{
    public partial class CreateSiblingProfilePage : GradientContentPage
    {
        public CreateSiblingProfilePage()
        {
            
            InitializeComponent();
            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");
            NavigationPage.SetHasNavigationBar(this, false);
          

            SetControler();
			
		}


        private void SetControler()
        {
        }

        protected override void OnAppearing()
        {
            // Takes a snapshot of the stack before removing pages. The loop skips the last entry,
            // which is this page, so a stack of three loses indices 0 and 1.
            var count = Navigation.NavigationStack.ToList();
            for (int i = 0; i < count.Count - 1; i++)
            {
                Navigation.RemovePage(count[i]);
            }
            base.OnAppearing();
            if (Device.RuntimePlatform == Device.iOS)
            {
                ((CreateSiblingProfilePageViewModel)BindingContext).Subscribe();
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            ((CreateSiblingProfilePageViewModel)BindingContext).No();
            // Returning true marks the press as handled, so the platform does not pop the page.
            return true;
        }
    }

}
