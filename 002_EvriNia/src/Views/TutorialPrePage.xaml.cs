/*
 * Sets up a page with no navigation bar whose view model comes from the XAML binding context,
 * shows the Android or iOS grid depending on the platform, and swaps between two buttons whenever
 * the view model raises SetButton. On Android the back button either runs the back command or goes
 * home, then sends a close message; on other platforms it runs the back command.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Plugin.Connectivity;
using Prism.Commands;
using System;
using EvriNia.Controls;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TutorialPrePage : ContentPage
    {
        private TutorialPrePageViewModel _viewModel;

        public TutorialPrePage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Must follow InitializeComponent, which sets up the BindingContext that is cast here.
            _viewModel = (TutorialPrePageViewModel)BindingContext;


            if (Device.RuntimePlatform == Device.Android)
            {
                GridIOS.IsVisible = false;
                GridDroid.IsVisible = true;

            }
            else
            {
                  GridIOS.IsVisible = true;
                  GridDroid.IsVisible = false;
                  
            }

            SetControls();

            _viewModel.SetButton += SetButton;
        }


        private void SetButton()
        {

            // AreaGrandisButton shows only when the label matches this exact text; any other text,
            // including null, shows ParentsButton.
            if (_viewModel.AndroidButtonText == "VAI ALL'AREA DEI GRANDI")
            {
                AreaGrandisButton.IsVisible = true;
                ParentsButton.IsVisible = false;
            }
            else
            {
                AreaGrandisButton.IsVisible = false;
                ParentsButton.IsVisible = true;
            }

        }


        private void SetControls()
        {
        }

        protected override bool OnBackButtonPressed()
        {

            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                if (_viewModel.IsFromParentArea)
                {
                    ((TutorialPrePageViewModel)BindingContext).BackCommand.Execute();
                }
                else
                {
                    _viewModel.NavigateToHomePage();
                }
                MessagingCenter.Send(this, "CloseSubscriptionPage");
            }
            else
            {
                ((TutorialPrePageViewModel)BindingContext).BackCommand.Execute();

            }

            // Returning true stops the default back navigation, so only the calls above move the
            // user.
            return true;
        }

	}
}
