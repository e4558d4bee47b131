/*
 * Sets up a full-screen page with no navigation bar. Each time it appears, it starts the view
 * model's subscription on iOS, prunes the navigation stack behind it, and applies padding that
 * depends on the platform.
 */
using Prism.Services;
using System;
using System.Linq;
using EvriNia.ViewModels;
using Xamarin.Forms;

namespace EvriNia.Views
{
    public partial class SleepPage : ContentPage
    {
        public SleepPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The subscription starts only on iOS. BindingContext must be a SleepPageViewModel, or
            // the cast throws.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                ((SleepPageViewModel)this.BindingContext).Subscribe();
            }


            // The stack is copied because RemovePage changes the live stack mid-loop. The total is
            // taken before removals, so with three pages both earlier pages go, sleep pages
            // included. The last entry is never removed.
            var stackCopy = Navigation.NavigationStack.ToList();
            int total = Navigation.NavigationStack.Count;
            // Remove earlier pages from the stack; other sleep pages stay only when the stack holds two pages or fewer
            for (int i = 0; i < stackCopy.Count - 1; i++)
            {
                if (!(stackCopy[i] is SleepPage) || total>2)
                {
                    Navigation.RemovePage(stackCopy[i]);
                }
            }
            // On iOS, both layouts get 20 units of top padding instead of 15.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                ProfileStackLayout.Padding = new Thickness(15, 20, 0, 0);
                ParentStackLayout.Padding = new Thickness(20, 20, 10, 0);
            }
            else
            {
                ProfileStackLayout.Padding = new Thickness(15, 15, 0, 0);
                ParentStackLayout.Padding = new Thickness(20, 15, 10, 0);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

    }
}
