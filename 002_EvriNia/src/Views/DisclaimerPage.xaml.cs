/*
 * Xamarin.Forms page that hides its navigation bar, removes the page at the bottom of the
 * navigation stack on appearing unless that page is itself, and turns a back press from the
 * privacy view into a switch to the terms view.
 */
using System.Collections.Generic;
using System.Linq;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;

namespace EvriNia.Views
{
	public partial class DisclaimerPage : ContentPage
    {
		private DisclaimerPageViewModel viewModel;

		public DisclaimerPage()
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);

            // Must follow InitializeComponent, because the binding context is read from it.
            viewModel = (DisclaimerPageViewModel)BindingContext;

			SetControls();
		}

		void SetControls()
		{
			bool isiOS = Device.RuntimePlatform == Device.iOS;
		}

		protected override void OnAppearing()
		{
			List<Page> listPages = Navigation.NavigationStack.ToList();
			if (Navigation.NavigationStack.Count >= 1 && !(listPages[0] is DisclaimerPage))
				Navigation.RemovePage(listPages[0]);
			base.OnAppearing();
		}

		protected override bool OnBackButtonPressed()
		{
			// Returning true consumes the press, so the page stays open.
			if (viewModel.IsPrivacy)
			{
				viewModel.IsPrivacy = false;
				viewModel.ISTermsAndContitions = true;
				return true;
			}
			return base.OnBackButtonPressed(); 
		}
	}
}
