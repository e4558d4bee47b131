/*
 * Shows a full-screen gradient page listing existing profiles. The view model comes from the
 * binding context that InitializeComponent sets up. Each time the page appears it prunes the
 * navigation stack beneath it and resets the view model's event flag. On iOS it also calls the
 * view model's Subscribe. The profile list's height is capped at three rows both at construction
 * and on each appearance. The hardware back button runs the view model's close command instead of
 * popping the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using System.Diagnostics;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels;
using EvriNia.Controls;

namespace EvriNia.Views
{
    public partial class WhoAreYouProfilePage : GradientContentPage
    {
        private const int RowLimit = 3;

        WhoAreYouProfilePageViewModel viewModel;

        public WhoAreYouProfilePage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            this.StartColor = Color.FromHex("#47aeff");
            this.EndColor = Color.FromHex("#deecff");
            // Must run after InitializeComponent; the direct cast throws if the binding context is
            // another type.
            viewModel = (WhoAreYouProfilePageViewModel)BindingContext;
            if (Device.RuntimePlatform == "iOS")
            {
                this.txIniziamo.Margin = new Thickness(0, -10, 0, 0);

                // Sizes the list to its rows, capped at RowLimit: with RowHeight 60, five profiles
                // give 180 and two give 120.
                if (this.viewModel.ExistingProfileList.Count > RowLimit)
                {
                    this.ListProfileView.HeightRequest = RowLimit * ListProfileView.RowHeight;
                }
                else
                {
                    this.ListProfileView.HeightRequest = this.viewModel.ExistingProfileList.Count * ListProfileView.RowHeight;
                }
            }
            else
            {
                // Height is -1 until the view is laid out, so this cap only applies once a
                // measured height reaches the limit.
                if (this.ListProfileView.Height >= RowLimit * ListProfileView.RowHeight)
                {
                    this.ListProfileView.HeightRequest = RowLimit * ListProfileView.RowHeight;
                }
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                // A snapshot is iterated because RemovePage changes the live stack; the last entry
                // is this page and is skipped.
                var nav_pages = Navigation.NavigationStack.ToList();
                int count = Navigation.NavigationStack.Count;
                for (int i = 0; i < nav_pages.Count - 1; i++)
                {
                    // Removes other page types, and any page while more than two remain. For
                    // example, [A, W, W] with count 3 removes A, then count 2 keeps the older W.
                    if (!(nav_pages[i] is WhoAreYouProfilePage) || nav_pages[i] is HomePrevPage || (count > 2))
                    {
                        Navigation.RemovePage(nav_pages[i]);
                        count--;
                    }
                }

                base.OnAppearing();

                this.viewModel.EventFired = false;

                if (Device.RuntimePlatform == "iOS")
                {
                    viewModel.Subscribe();

                    if (this.viewModel.ExistingProfileList.Count > RowLimit)
                    {
                        this.ListProfileView.HeightRequest = RowLimit * ListProfileView.RowHeight;
                    }
                    else
                    {
                        this.ListProfileView.HeightRequest = this.viewModel.ExistingProfileList.Count * ListProfileView.RowHeight;
                    }
                }
                else
                {
                    if (this.ListProfileView.Height >= RowLimit * ListProfileView.RowHeight)
                    {
                        this.ListProfileView.HeightRequest = RowLimit * ListProfileView.RowHeight;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported with message and stack trace rather than rethrown.
                viewModel.AzureService.SendError("WhoAreYouProfilePage", ex, new Dictionary<string, string>() { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            this.viewModel.CloseWhoAreYouCommand.Execute();
            // Returning true suppresses the default back navigation.
            return true;
        }
    }
}
