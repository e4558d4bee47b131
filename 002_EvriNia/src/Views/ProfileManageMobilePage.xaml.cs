/*
 * Code-behind for the mobile profile-management page. It builds a grid of profile tiles three per
 * row, followed by an "add" tile, and sizes the page's fonts and buttons. It opens and closes
 * three overlays (subscription, subscription deactivation, iTunes deactivation) by setting their
 * size requests and visibility. The view model is taken from BindingContext once in the
 * constructor, and every later handler works through it. On appearing, the page trims the
 * navigation stack, rebuilds the grid when needed, then subscribes and initializes the view model;
 * the back button is always consumed.
 */
using System;
using EvriNia.Converters;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using EvriNia.Controls;
using EvriNia.DAL;

namespace EvriNia.Views
{
    /// <summary>
    /// Visualizzazione mobile per la gestione profilo
    /// </summary>
    public partial class ProfileManageMobilePage : GradientContentPage
    {
        /// <summary>
        /// Cached cast of BindingContext, assigned only in the constructor; OnBackButtonPressed
        /// casts BindingContext again instead of using this field.
        /// </summary>
        ProfileManagePageViewModel ProfileManagePageViewModelObj;

        public ProfileManageMobilePage()
        {
            // Must run first: the named controls used below (profileGridView, the overlays, the
            // buttons) exist only after it, and the cast that follows reads the BindingContext
            // present at that point.
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");
            // A direct cast, so a BindingContext of another type throws InvalidCastException; a
            // null one leaves the field null, and CreateProfileGrid a few lines later would then
            // fail on it.
            ProfileManagePageViewModelObj = (ProfileManagePageViewModel)BindingContext;
            SizeController();
            SetPopUpAction();
            // All three overlays start collapsed, with zero size and hidden, so they take no
            // layout space until a button opens them.
            CollapseSubscriptionMobilePage();
            CollapseDeactivateSubscriptionMobilePage();
            CollapseITunesDeactivationPopup();

            // The bottom spacer is 5% of the screen height, for example 40 units on an 800-unit
            // screen.
            bottomSpace.HeightRequest = App.ScreenHeight * 0.05;
            CreateProfileGrid();
            // Android refreshes the launcher button state on every size change, including
            // rotation.
            SizeChanged += ProfileManageMobilePage_SizeChanged;
            ITunesDeactivationPopup.CommandActionOk = CustomPopUpActionOk;
            ITunesDeactivationPopup.CommandActionCancel = CollapseITunesDeactivationPopup;
        }

        /// <summary>
        /// Rivaluta la grafica del pulsante launcher in android
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void ProfileManageMobilePage_SizeChanged(object sender, EventArgs e)
        {
            // On other platforms this handler changes nothing, so the launcher properties keep
            // whatever the view model set.
            if (Device.RuntimePlatform == "Android")
            {
                ProfileManagePageViewModelObj.IsLauncherInfoPopUpVisible = false;
                ProfileManagePageViewModelObj.LauncherButtonVisibility = true;

                // The platform launcher service decides the label: true gives the deactivate text,
                // false the activate text. BtnActivateDeactivate_Clicked compares a button's text
                // against the same activate label to pick its branch.
                if (DependencyService.Get<IDependencyServices.ILauncherModeService>().ShowDeactiveButton())
                    ProfileManagePageViewModelObj.LauncherButtonText = ProfileManagePageLabels.ButtonDeactivateLauncher;
                else
                    ProfileManagePageViewModelObj.LauncherButtonText = ProfileManagePageLabels.ButtonActivateLauncher;
            }
        }

        /// <summary>
        /// Imposta le action per il popup iTunes
        /// </summary>
        private void SetPopUpAction()
        {
            ITunesDeactivationPopup.CommandActionCancel = CollapseITunesDeactivationPopup;
            ITunesDeactivationPopup.CommandActionOk = CustomPopUpActionOk;
        }

        /// <summary>
        /// Crea la grid contenente i profili da 3 per riga
        /// </summary>
        private void CreateProfileGrid()
        {
            // Cleared first so that a rebuild from OnAppearing replaces the rows instead of
            // stacking new rows on the old ones.
            profileGridView.Children.Clear();

            StackLayout stackProfile = new StackLayout();
            ObservableCollection<CustomProfileList> itemsList = ProfileManagePageViewModelObj.ExistingProfileList;
            int j = 0;

            for (int i = 0; i < itemsList.Count; i++)
            {
                // Each index divisible by three (0, 3, 6, …) starts a new horizontal row.
                if (i % 3 == 0)
                {
                    stackProfile = new StackLayout();
                }

                CustomProfileList item = itemsList[i];

                stackProfile.Children.Add(AddProfileButton(item));

                // A row is closed and placed when it holds three tiles or the list has ended. With
                // an empty list the loop never runs, so no rows and not even the add tile are
                // shown.
                if (i % 3 == 2 || i + 1 == itemsList.Count)
                {
                    if (i + 1 == itemsList.Count)
                    {
                        // Where the add tile goes depends on the last row. With 4 profiles, row 1
                        // holds one profile, so the add tile joins it. With 3 profiles, row 0 is
                        // full, so the add tile gets its own row at j+1 = 1 while the profiles
                        // take row 0.
                        if (i % 3 != 2)
                        {
                            stackProfile.Children.Add(AddButtom());
                        }
                        else
                        {
                            StackLayout addButtonRow = new StackLayout();
                            addButtonRow.Children.Add(AddButtom());
                            profileGridView.Children.Add(addButtonRow);
                            Grid.SetRow(addButtonRow, j + 1);
                        }
                    }

                    stackProfile.Orientation = StackOrientation.Horizontal;
                    stackProfile.HorizontalOptions = LayoutOptions.CenterAndExpand;
                    profileGridView.Children.Add(stackProfile);
                    profileGridView.HorizontalOptions = LayoutOptions.CenterAndExpand;

                    // j counts finished rows and becomes each row's grid row index, incremented
                    // after placement.
                    Grid.SetRow(stackProfile, j);

                    j++;
                }
            }

            // Sets the column of profileGridView itself within its parent layout, not of its
            // children.
            Grid.SetColumn(profileGridView, 1);
        }

        /// <summary>
        /// Crea il pulsante per aggiungere
        /// </summary>
        /// <returns></returns>
        private StackLayout AddButtom()
        {
            try
            {
                #region Layout
                StackLayout box = new StackLayout();
                box.Orientation = StackOrientation.Vertical;
                box.VerticalOptions = LayoutOptions.StartAndExpand;
                #endregion
                #region Contenuto
                var image = new FFImageLoading.Forms.CachedImage()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    HeightRequest = 55,
                    WidthRequest = 55,
                    Scale = 1.2,
                    VerticalOptions = LayoutOptions.Start,
                    Source = "addWhite.png",
                    Aspect = Aspect.AspectFit,
                };
                // One recognizer is shared by the icon and the caption, so tapping either runs
                // NavigateToCreateProfileCommand.
                var addRecognizer = new TapGestureRecognizer()
                {
                    NumberOfTapsRequired = 1,
                    Command = ProfileManagePageViewModelObj.NavigateToCreateProfileCommand
                };
                image.GestureRecognizers.Add(addRecognizer);
                box.Children.Add(image);

                MyLabel addLabel = new MyLabel()
                {
                    Text = "Aggiungi nuovo",
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = Color.White,
                    FontType = "AlsaRex-Heavy",
                    FontSize = FontSizeProvider.SmallFont

                };
                addLabel.GestureRecognizers.Add(addRecognizer);
                box.Children.Add(addLabel);
                #endregion
                return box;
            }
            catch
            { return null; }
        }

        /// <summary>
        /// Crea uno stack con immagine e nome relativi al profilo
        /// </summary>
        /// <param name="item">CustomProfileList</param>
        /// <returns>Ritorna uno stack con i dati di un profilo</returns>
        public StackLayout AddProfileButton(CustomProfileList item)
        {
            try
            {
                #region Layout
                StackLayout box = new StackLayout();
                box.Orientation = StackOrientation.Vertical;
                box.VerticalOptions = LayoutOptions.StartAndExpand;
                #endregion
                #region Contenuto
                var image = new FFImageLoading.Forms.CachedImage()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    HeightRequest = 55,
                    WidthRequest = 55,
                    VerticalOptions = LayoutOptions.Start,
                    Source = item.ProfleImage,
                    Aspect = Aspect.AspectFit,
                    LoadingPlaceholder = "Whoprofile01.png",
                };
                // Paths containing "Whoprofile" (the same family as the loading placeholder) are
                // shown unchanged, and all other images get a circular crop with a white border. A
                // null ProfleImage makes Contains throw, which the catch below turns into a null
                // return.
                if (!item.ProfleImage.Contains("Whoprofile"))
                {
                    var transform = new FFImageLoading.Transformations.CircleTransformation()
                    {
                        BorderHexColor = "#ffffff",
                        BorderSize = 20
                    };
                    image.Transformations.Add(transform);
                }
                // The tap runs the profile's own ContentTileSelected command with its id as a
                // string. The same recognizer is attached to the name label so both react alike.
                var imageRecognizer = new TapGestureRecognizer()
                {
                    NumberOfTapsRequired = 1,
                    Command = item.ContentTileSelected,
                    CommandParameter = item.ProfileId.ToString()
                };
                image.GestureRecognizers.Add(imageRecognizer);
                box.Children.Add(image);

                // Android uses MyLabel and other platforms use MyScrollableLabel; the properties
                // and the 15-unit side margins are otherwise identical.
                if (Device.RuntimePlatform == Device.Android)
                {
                    MyLabel label = new MyLabel()
                    {
                        Text = item.ProfileName,
                        VerticalTextAlignment = TextAlignment.Center,
                        WidthRequest = 75,
                        IsScrollable = true,
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center,
                        TextColor = Color.White,
                        FontType = "AlsaRex-Heavy",
                        FontSize = FontSizeProvider.SmallFont,
                    };

                    label.GestureRecognizers.Add(imageRecognizer);
                    box.Children.Add(label);
                    box.Margin = new Thickness(15, 0, 15, 0);
                }
                else
                {
                    var labela = new MyScrollableLabel()
                    {
                        Text = item.ProfileName,
                        VerticalTextAlignment = TextAlignment.Center,
                        WidthRequest = 75,
                        IsScrollable = true,
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center,
                        TextColor = Color.White,
                        FontType = "AlsaRex-Heavy",
                        FontSize = FontSizeProvider.SmallFont,
                    };
                    labela.GestureRecognizers.Add(imageRecognizer);
                    box.Children.Add(labela);
                    box.Margin = new Thickness(15, 0, 15, 0);
                }
                #endregion
                return box;
            }
            catch
            { return null; }
        }

        /// <summary>
        /// Collassa il subscription mobile page
        /// </summary>
        private void CollapseSubscriptionMobilePage()
        {
            // Zeroing the size requests as well as hiding keeps the collapsed overlay from
            // reserving space; the open paths restore full-screen size before showing it.
            SubscriptionMobilePage.HeightRequest = 0;
            SubscriptionMobilePage.WidthRequest = 0;
            SubscriptionMobilePage.IsVisible = false;
        }

        /// <summary>
        /// Collassa il deactivate subscription mobile page
        /// </summary>
        private void CollapseDeactivateSubscriptionMobilePage()
        {
            DeactivateSubscriptionMobilePage.HeightRequest = 0;
            DeactivateSubscriptionMobilePage.WidthRequest = 0;
            DeactivateSubscriptionMobilePage.IsVisible = false;
        }

        /// <summary>
        /// Collassa il Custom Popup iTunes page
        /// </summary>
        private void CollapseITunesDeactivationPopup()
        {
            ITunesDeactivationPopup.HeightRequest = 0;
            ITunesDeactivationPopup.WidthRequest = 0;
            ITunesDeactivationPopup.IsVisible = false;
        }

        /// <summary>
        /// Gestisce le misure degli elementi dell UI
        /// </summary>
        private void SizeController()
        {
            // The shadow buttons copy their paired button's font size and text so that both render
            // the same caption at the same size.
            this.txtArea.FontSize = FontSizeProvider.SetLargeFont();
            this.BtnModificaPin.FontSize = FontSizeProvider.MediumFont;
            this.BtnModificaPinShadow.FontSize = FontSizeProvider.MediumFont;
            this.BtnModificaPinShadow.Text = this.BtnModificaPin.Text;
            this.BtnPrivacy.FontSize = FontSizeProvider.MediumFont;
            this.BtnDisattiva.FontSize = FontSizeProvider.MediumFont;
            this.BtnDisattivaShadow.FontSize = FontSizeProvider.MediumFont;
            this.BtnDisattivaShadow.Text = this.BtnDisattiva.Text;

            // The close button is made square, with the same provider value used for height and
            // width.
            BtnClose.HeightRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnClose.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnClose.Margin = ImageSizeProvider.SetMarginCloseButton();
            // Only iOS gets the extra 10-unit top padding on the title stack.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                StackTxtPageTitle.Padding = new Thickness(0, 10, 0, 0);
            }
        }

        /// <summary>
        /// Verifica sottoscrizione sulla size allocated
        /// </summary>
        /// <param name="width">Larghezza</param>
        /// <param name="height">Altezza</param>
        protected override void OnSizeAllocated(double width, double height)
        {
            // Runs on every size allocation, which can happen several times per appearance and on
            // rotation, so VerifySubscription is called repeatedly.
            base.OnSizeAllocated(width, height);
            // scatena l'evento per verificare la subscription
            ProfileManagePageViewModelObj.VerifySubscription();
        }

        /// <summary>
        /// Gestisce la subscription o unsubscription dal sistema
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">Eventargs</param>
        private void BtnActivateDeactivate_Clicked(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // The branch is chosen by the clicked button's text: the activate label opens the
            // full-screen subscription overlay and resets its controls, and any other text starts
            // deactivation.
            if (button.Text == ProfileManagePageLabels.ButtonActivateLauncher)
            {
                ProfileManagePageViewModelObj.EventFired = false;
                SubscriptionMobilePage.HeightRequest = App.ScreenHeight;
                SubscriptionMobilePage.WidthRequest = App.ScreenWidth;
                SubscriptionMobilePage.IsVisible = true;
                SubscriptionMobilePage.InitializeControlVisibility();
            }
            else
            {
                // Android always uses the in-app deactivation overlay. Other platforms choose by
                // the length of ApplicationContextData.Id.
                if (Device.RuntimePlatform == Device.Android)
                {
                    ProfileManagePageViewModelObj.EventFired = false;
                    DeactivateSubscriptionMobilePage.HeightRequest = App.ScreenHeight;
                    DeactivateSubscriptionMobilePage.WidthRequest = App.ScreenWidth;
                    DeactivateSubscriptionMobilePage.IsVisible = true;
                }
                else
                {
                    //Check itunes subscription
                    if (ProfileManagePageViewModelObj.ApplicationContextData.Id.Length > 15)
                    {
                        ITunesDeactivationPopup.HeightRequest = App.ScreenHeight;
                        ITunesDeactivationPopup.WidthRequest = App.ScreenWidth;
                        ITunesDeactivationPopup.IsVisible = true;
                    }
                    else
                    {
                        ProfileManagePageViewModelObj.EventFired = false;
                        DeactivateSubscriptionMobilePage.HeightRequest = App.ScreenHeight;
                        DeactivateSubscriptionMobilePage.WidthRequest = App.ScreenWidth;
                        DeactivateSubscriptionMobilePage.IsVisible = true;
                    }
                }
            }
        }

        /// <summary>
        /// On appearing resetta la navigation stack
        /// </summary>
        protected override void OnAppearing()
        {
            /*
    Remove previous pages from navigation stack that we migth have accumulated while browsing through
    the menu. We need to stay with the stack as it was when we enter the Home page because we get here
    from every page of menu
    */

            List<Page> pagesCount = Navigation.NavigationStack.ToList();
            // indexToKeep is the stack size, so indexToKeep - 1 is the top entry and indexToKeep -
            // 2 the page just below it.
            int indexToKeep = pagesCount.Count;
            // With at least two pages, the page below the top is removed unless it is another
            // ProfileManageMobilePage. A SleepMobilePage directly beneath that one is removed
            // first. Indexes refer to the list snapshot, so they stay valid after each removal.
            // For example, [Home, Sleep, Menu, Manage] becomes [Home, Manage].
            if (pagesCount.Count >= 2)
                if (!(pagesCount[indexToKeep - 2] is ProfileManageMobilePage))
                {
                    if ((indexToKeep - 3 >= 0) && (pagesCount[indexToKeep - 3] is SleepMobilePage))
                        Navigation.RemovePage(pagesCount[indexToKeep - 3]);


                    Navigation.RemovePage(pagesCount[indexToKeep - 2]);
                }

            // Profiles are reloaded and the grid rebuilt only when the last page in the snapshot
            // is ProfileUsageMobilePage; otherwise the grid built in the constructor stays.
            if (pagesCount[indexToKeep - 1] is ProfileUsageMobilePage)
            {
                ProfileManagePageViewModelObj.GetExistingProfiles();
                CreateProfileGrid();
            }

            // EventFired is reset before the base call, and Subscribe runs before Initialize
            // afterwards.
            ProfileManagePageViewModelObj.EventFired = false;

            base.OnAppearing();

            ProfileManagePageViewModelObj.Subscribe();
            ProfileManagePageViewModelObj.Initialize();
        }

        /// <summary>
        /// Disabilita il pulsante back sul profilo manage
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Overlays are closed before leaving: first the subscription overlay, then the
            // deactivation overlay, but only when the app context reports a subscription.
            // Otherwise the view model's close command runs. Hiding here only clears IsVisible and
            // leaves the size requests as they were.
            if (SubscriptionMobilePage.IsVisible)
                SubscriptionMobilePage.IsVisible = false;
            else if (DeactivateSubscriptionMobilePage.IsVisible && BaseViewModel.AppContext.HasSubscription)
                DeactivateSubscriptionMobilePage.IsVisible = false;
            else
                ((ProfileManagePageViewModel)BindingContext).CloseProfileManageCommand.Execute();
            // Always returns true, so the system back action never pops the page by itself.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Invio cm di cancellazione ad ios
        /// </summary>
        private void CustomPopUpActionOk()
        {
            // The OK action of the iTunes popup opens the App Store subscription-management screen
            // through the itms-apps scheme. It does not collapse the popup.
            Device.OpenUri(new Uri("itms-apps://buy.itunes.apple.com/WebObjects/MZFinance.woa/wa/manageSubscriptions"));
        }
       
    }
}
