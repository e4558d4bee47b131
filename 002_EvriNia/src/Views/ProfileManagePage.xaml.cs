/*
 * Code-behind for a profile management page. It sizes the profile grid from the view model's
 * profile count, shows or collapses two full-screen overlays (a deactivate-subscription panel and
 * a store-subscription popup), and trims the navigation stack when the page appears. The view
 * model comes from the XAML-assigned BindingContext. Every later handler works through the view
 * model and the named XAML elements.
 */
using System;
using System.Linq;
using Prism.Events;
using EvriNia.Controls;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileManagePage : GradientContentPage
   {
        /// <summary>
        /// Read from BindingContext once in the constructor. Every lifecycle override and handler
        /// dereferences it without a null check.
        /// </summary>
        private ProfileManagePageViewModel ProfileManagePageViewModelObj; 
        
        public ProfileManagePage()
        {
            // Must run before the cast below and before any named element is touched, because the
            // XAML load sets BindingContext and creates the controls.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");

            ProfileManagePageViewModelObj = (ProfileManagePageViewModel)BindingContext;

            // Both overlays start collapsed to zero size and hidden, so they take no layout space
            // until a button opens one.
            CollapseDeactivateSubscriptionPage();
            CollapseITunesDeactivationPopup();
            SetPopUpAction();

            // Each grid cell gets half the screen width, and the grid itself is also half the
            // screen width.
            UserProfileGridView.ItemWidth = App.ScreenWidth / 2;
            UserProfileGridView.WidthRequest = App.ScreenWidth / 2;
            // Up to three profiles get 100 units each, so two profiles give 200. From four
            // profiles on, the height stops at three item heights, and iOS adds 27, so extra
            // profiles need scrolling. OnAppearing repeats this after reinitializing the list.
            if (ProfileManagePageViewModelObj.ExistingProfileList.Count <= 3)
            {
                UserProfileGridView.HeightRequest = ProfileManagePageViewModelObj.ExistingProfileList.Count * 100;
            }
            else
            {
                UserProfileGridView.HeightRequest = 3 * UserProfileGridView.ItemHeight;
                if (Device.RuntimePlatform == Device.iOS)
                {
                    UserProfileGridView.HeightRequest += 27;
                }
            }

            SizeChanged += ProfileManagePage_SizeChanged;
            
            ITunesDeactivationPopup.CommandActionOk = CustomPopUpActionOk;
            ITunesDeactivationPopup.CommandActionCancel = CollapseITunesDeactivationPopup;
        }

        private void SetPopUpAction()
        {
            ITunesDeactivationPopup.CommandActionCancel = CollapseITunesDeactivationPopup;
            
            ITunesDeactivationPopup.CommandActionOk = CustomPopUpActionOk;
        }

        /// <summary>
        /// On Android, the launcher service decides whether the button offers deactivation or
        /// activation. Other platforms leave the text unchanged.
        /// </summary>
        private void ProfileManagePage_SizeChanged(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                if (DependencyService.Get<ILauncherModeService>().ShowDeactiveButton())
                {
                    ProfileManagePageViewModelObj.LauncherButtonText =
                        ProfileManagePageLabels.ButtonDeactivateLauncher;
                }
                else
                {
                    ProfileManagePageViewModelObj.LauncherButtonText = ProfileManagePageLabels.ButtonActivateLauncher;
                }
            }
        }

        private void CancelTapped(object sender, EventArgs e)
        {
            CollapseDeactivateSubscriptionPage();
        }

        /// <summary>
        /// Setting the size requests to zero as well as hiding the overlay keeps it from covering
        /// the page.
        /// </summary>
        private void CollapseDeactivateSubscriptionPage()
        {
            DeactivateSubscriptionPage.HeightRequest = 0;
            DeactivateSubscriptionPage.WidthRequest = 0;
            DeactivateSubscriptionPage.IsVisible = false;
        }

        private void CollapseITunesDeactivationPopup()
        {
            ITunesDeactivationPopup.HeightRequest = 0;
            ITunesDeactivationPopup.WidthRequest = 0;
            ITunesDeactivationPopup.IsVisible = false;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Runs on every layout pass, so subscription state is rechecked whenever the page size
            // changes.
            ProfileManagePageViewModelObj.VerifySubscription();

            if (!ProfileManagePageViewModelObj.GridProfilePageIsEnabled)
            {
                RootLayout.IsEnabled = true;
            }
        }

        /// <summary>
        /// Android always opens the deactivate panel. On other platforms, an application context Id
        /// longer than 15 characters opens the store popup instead, and shorter Ids open the same
        /// panel as Android.
        /// </summary>
        private void BtnActivateDeactivate_Clicked(object sender, EventArgs e)
        {
            var context = (sender as Button).BindingContext;

            if (Device.RuntimePlatform == Device.Android)
            {
                // Clearing EventFired before the panel opens matches the reset done in
                // OnAppearing.
                ProfileManagePageViewModelObj.EventFired = false;
                DeactivateSubscriptionPage.HeightRequest = App.ScreenHeight;
                DeactivateSubscriptionPage.WidthRequest =  App.ScreenWidth;
                DeactivateSubscriptionPage.IsVisible = true;
            }
            else
            {
                if (ProfileManagePageViewModelObj.ApplicationContextData.Id.Length > 15)
                {
                    ITunesDeactivationPopup.HeightRequest = App.ScreenHeight;
                    ITunesDeactivationPopup.WidthRequest = App.ScreenWidth;
                    ITunesDeactivationPopup.IsVisible = true;
                }
                else
                {
                    DeactivateSubscriptionPage.HeightRequest = App.ScreenHeight;
                    DeactivateSubscriptionPage.WidthRequest = App.ScreenWidth;
                    DeactivateSubscriptionPage.IsVisible = true;
                }
            }
        }

        protected override void OnAppearing()
        {
            // This removes the page just below this one unless it is another ProfileManagePage. A
            // SleepPage directly beneath that page is removed first. Example: [Home, Sleep, X,
            // Profile] gives num 4, stack[1] is the SleepPage and is removed, then X, leaving
            // [Home, Profile].
            var stack = Navigation.NavigationStack.ToList();
            var num = stack.Count;
            if (stack.Count >= 2)
            {
                if (!(stack[num - 2] is ProfileManagePage))
                {
                    if (num-3 >= 0)
                    {
                        if (stack[num-3] is SleepPage)
                        {
                            Navigation.RemovePage(stack[num-3]);
                        }
                    }
                    Navigation.RemovePage(stack[num-2]);
                }
            }
            ProfileManagePageViewModelObj.EventFired = false;
            base.OnAppearing();
            // The view model subscribes before Initialize rebuilds ExistingProfileList. The grid
            // height below depends on that refreshed count.
            ProfileManagePageViewModelObj.Subscribe();
            ProfileManagePageViewModelObj.Initialize();

            if (ProfileManagePageViewModelObj.ExistingProfileList.Count <= 3)
            {
                UserProfileGridView.HeightRequest = ProfileManagePageViewModelObj.ExistingProfileList.Count * 100;
            }
            else
            {
                UserProfileGridView.HeightRequest = 3 * UserProfileGridView.ItemHeight;
                if (Device.RuntimePlatform == Device.iOS)
                {
                    UserProfileGridView.HeightRequest += 27;
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // The back button hides the deactivate panel only when a subscription exists.
            // Otherwise it runs the close command.
            if (DeactivateSubscriptionPage.IsVisible && BaseViewModel.AppContext.HasSubscription)
            {
                DeactivateSubscriptionPage.IsVisible = false;
            }
            else
            {
                ProfileManagePageViewModelObj.CloseProfileManageCommand.Execute();
            }

            // Returning true marks the back press as handled, so the platform's default back
            // navigation does not happen.
            return true;
        }
        
        private void CustomPopUpActionOk()
        {
            // The OK action on the popup opens the store's subscription management URI through the
            // itms-apps scheme. The popup stays visible.
            Device.OpenUri(new Uri("itms-apps://buy.itunes.apple.com/WebObjects/MZFinance.woa/wa/manageSubscriptions"));
        }
    }
}
