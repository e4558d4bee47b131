/*
 * Code-behind for a gradient page with no navigation bar that passes back presses, and on iOS page
 * appearance, to its CreateSiblingProfilePageViewModel, and can show a full-screen offline view
 * when a connection check fails.
 */
using System;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Xamarin.Forms;
using EvriNia.Controls;
using EvriNia.Services;
using EvriNia.ViewModels;

namespace EvriNia.Views
{
	public partial class CreateSiblingProfileMobilePage : GradientContentPage
	{
		public CreateSiblingProfileMobilePage()
		{
			StartColor = Color.FromHex("#47aeff");
			EndColor = Color.FromHex("#deecff");
			this.InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
		}

		private void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
		{
			if (!ConnectionService.CheckConection())
			{
				// Sized to the whole screen so the offline view covers the page; nothing here
				// hides it again.
				offlinePage.WidthRequest = App.ScreenWidth;
				offlinePage.HeightRequest = App.ScreenHeight;
				offlinePage.IsVisible = true;
			}
		}

		protected override bool OnBackButtonPressed()
		{
			((CreateSiblingProfilePageViewModel)BindingContext).No();
			// Returning true consumes the press, so the view model's No() decides what happens
			// instead of a default pop.
			return true;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			if (Device.RuntimePlatform == Device.iOS)
			{
				((CreateSiblingProfilePageViewModel)BindingContext).Subscribe();
			}
		}
	}
}
