/*
 * Builds and runs the mobile search screen. The constructor picks a background gradient by hour of
 * day, reads SearchPageViewModel from the BindingContext, builds rows of category, age-group and
 * sort buttons in code, and wires the entry, list and popup events. Each keystroke runs two
 * handlers: one reverts characters outside an allowed pattern, and the other asks the view model
 * for autocomplete strings and shows them in a suggestion list sized to the number of results.
 * Button taps change flags and colours held in the view model's lists, then rebuild or restyle the
 * buttons, so what is drawn comes from those lists. Scrolling to the last loaded result asks for
 * the next page, and the back button closes the topmost overlay before it navigates back.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchMobilePage : GradientContentPage
    {
        //Cancellation Token
        CancellationTokenSource cancellation;

        //Search Page View Model
        SearchPageViewModel SearchPageVm;

        //Previous DefaultID
        private int? PreviousDefaultID;

        /// <summary>
        /// View for Search Page
        /// </summary>
        public SearchMobilePage()
        {
            //Initialize XAML
            InitializeComponent();

            //Get Current Time
            TimeSpan ts = DateTime.Now.TimeOfDay;
            string TimeGradient = string.Empty;

            //Check For Timer, set the Page gradient Color
            if (ts.Hours < 20 && ts.Hours >= 8)
            {
                // From 08:00 to 19:59 (ts.Hours 8 through 19) both ends of the gradient get the
                // same colour, so the daytime background is a single solid colour. At 19:30
                // ts.Hours is 19 and this branch runs; at 20:00 it does not.
                StartColor = Color.FromHex("#47aeff");
                EndColor = Color.FromHex("#47aeff");
            }
            else
            {
                // From 20:00 to 07:59 the gradient runs between two different colours.
                StartColor = Color.FromHex("#065da1");
                EndColor = Color.FromHex("#143765");
            }

            //Hide Navigation Bar
            NavigationPage.SetHasNavigationBar(this, false);

            //View Model For This View
            SearchPageVm = (SearchPageViewModel)BindingContext;

            //Set the Category
            SearchPageVm.GetFilterList();

            //Initialize Cancellation Token
            cancellation = new CancellationTokenSource();

            //TextChanged Event for Search Text
            serachEntry.TextChanged += TxtName_TextChanged;
            //Item Appearing Event for ListView
            searchListView.ItemAppearing += SearchListView_ItemAppearing;

            //Set Control Height And Width
            SetControls();

            //Load List
            LoadList();

            //Hide "Assisted Category Selection Grid"
            PopUpGrid.IsVisible = false;

            //Tap Event for "X" On "Assisted Category Selection Grid"
            CloseTap.Tapped += CloseTap_Tapped;

            //Size Setting for Close Image and Round Box View
            sizeController();

            // Fills GrdView once with suggestions for empty text. The call is not awaited, so the
            // constructor goes on while the load runs. LoadSearchResult shows the suggestion grid
            // only when the entry has focus, so nothing pops up at this point.
            LoadSearchResult(string.Empty);

            //Focus Event
            serachEntry.Focused += SerachEntry_Focused;

            //UnFocused Event
            serachEntry.Unfocused += SerachEntry_Unfocused;

            // This is a second TextChanged subscription. TxtName_TextChanged, attached earlier,
            // validates the text, and this one refreshes autocomplete. When the validator puts the
            // old text back, that assignment raises TextChanged again, so both handlers run a
            // second time with the restored text.
            serachEntry.TextChanged += SerachEntry_TextChanged;
            //Button Event for Close Menu
            btnCloseSugestion.Clicked += BtnCloseSugestion_Clicked;

            // Picking a suggestion writes it into the entry. That assignment fires both
            // TextChanged handlers, which validate the text and start an autocomplete load, before
            // SearchCommand runs. The list is then reloaded with empty text and the grid is
            // hidden, so the next focus starts from a fresh list.
            GrdView.ItemSelected += (sender, e) =>
            {
                if (e.SelectedItem != null)
                {
                    serachEntry.Text = e.SelectedItem.ToString();
                    SearchPageVm.SearchCommand.Execute();
                    LoadSearchResult(string.Empty);
                    SuggestionGrid.IsVisible = false;
                }
            }
            ;

            serachEntry.Keyboard = Keyboard.Text;

            // The keyboard's return key runs SearchMobileCommand. This is a different command from
            // the SearchCommand used when a suggestion is picked.
            serachEntry.Completed += (s, e) =>
            {
                SearchPageVm.SearchMobileCommand.Execute();
            };
        }

        /// <summary>
        /// Runs on every keystroke and on every change of Text made in code. Each call starts its
        /// own autocomplete load, so replies can finish in any order, and the last one to finish
        /// sets what GrdView shows.
        /// </summary>
        async void SerachEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            await LoadSearchResult(this.serachEntry.Text);
        }


        /// <summary>
        /// Load Search Auto Complete
        /// </summary>
        /// <param name="searchText">
        /// </param>
        /// <returns></returns>
        private async Task LoadSearchResult(string searchText)
        {
            // While the view model reports offline nothing happens, and the earlier suggestions
            // and their visibility stay as they were.
            if (SearchPageVm.IsOffLine == false)
            {
                // Heights follow the number of results. With RowHeight 40, three results and a
                // close button HeightRequest of 50, the list gets 40*3+50 = 170 and both frames
                // get 170+30 = 200. With no results the heights keep their last values and the
                // grid is hidden. An exception from the load or the sizing is caught and dropped,
                // which leaves the grid as it was.
                try
                {
                    //Initilaise List
                    List<String> searchResult = new List<string>();
                    //Load Search Result
                    searchResult = await SearchPageVm.LoadSearchAutocomplete(searchText);

                    //Binding List
                    this.GrdView.ItemsSource = new ObservableCollection<string>(searchResult);

                    //Check Result Available or not
                    if (searchResult.Count > 0)
                    {
                        //Content
                        this.suggestionFrame.HeightRequest = GrdView.RowHeight * searchResult.Count + this.btnCloseSugestion.HeightRequest + 30;
                        //Inner Frame
                        this.innerFrame.HeightRequest = this.suggestionFrame.HeightRequest;
                        //Listview
                        this.GrdView.HeightRequest = GrdView.RowHeight * searchResult.Count + this.btnCloseSugestion.HeightRequest;
                    }

                    //Control Suggestion Menu
                    SuggestionGrid.IsVisible = ((searchResult.Count > 0) && serachEntry.IsFocused) ? true : false;

                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Hides only the suggestions. The entry keeps its text and focus, and the next keystroke
        /// shows them again if there are results.
        /// </summary>
        private void BtnCloseSugestion_Clicked(object sender, EventArgs e)
        {
            this.SuggestionGrid.IsVisible = false;
        }

        /// <summary>
        /// Clear Entry Event
        /// </summary>
        /// <param name="sender">
        /// </param>
        /// <param name="e">
        /// </param>
        private void ClearTapped(object sender, EventArgs e)
        {
            // Clearing Text raises both TextChanged handlers with an empty string, which passes
            // validation and reloads the full suggestion list. If Focus() raises Focused,
            // SerachEntry_Focused makes the clear icon visible again right after it is hidden
            // here.
            serachEntry.Text = string.Empty;
            clearEntry.IsVisible = false;

            serachEntry.Focus();
        }

        /// <summary>
        /// Every loss of focus hides the suggestion grid. LoadSearchResult also checks IsFocused,
        /// so suggestions stay hidden until focus comes back.
        /// </summary>
        private void SerachEntry_Unfocused(object sender, FocusEventArgs e)
        {
            SuggestionGrid.IsVisible = false;
        }

        /// <summary>
        /// Focus shows the clear icon and reloads suggestions for the current text. A null Text is
        /// first replaced by an empty string, so TxtName_TextChanged, which reads Text.Length, and
        /// LoadSearchResult both get a non-null value.
        /// </summary>
        private async void SerachEntry_Focused(object sender, FocusEventArgs e)
        {
            this.clearEntry.IsVisible = true;

            //Check Search Text Null
            if (serachEntry.Text == null)
                serachEntry.Text = string.Empty;

            await LoadSearchResult(this.serachEntry.Text);

        }
        /// <summary>
        /// This function is used to set the control size
        /// <list type="bullet" >
        /// <item>Method Name: sizeController</item>
        /// </list>
        /// </summary>
        void sizeController()
        {
            // The rounded box is square because its height and width come from the same provider
            // call. Its corner radius comes from a separate provider value.
            RoundedBoxView.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxView.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxView.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();

            CancelBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            CancelBtn.Margin = ImageSizeProvider.SetMargin();

            // Both headings share LargeFont, so they stay the same size on every device.
            Heading1.FontSize = FontSizeProvider.LargeFont;
            Heading2.FontSize = FontSizeProvider.LargeFont;
        }

        /// <summary>
        /// Closes the popup that AgeButton_Clicked opens when the active profile already has an age
        /// group.
        /// </summary>
        private void CloseTap_Tapped(object sender, EventArgs e)
        {
            PopUpGrid.IsVisible = false;
        }

        /// <summary>
        /// Scroll paging asks for the next page only when three things hold: the item now appearing
        /// is the last Content in the static searchResult, no load is running, and searchResult
        /// holds at least PAGE_SIZE items. With a PAGE_SIZE of 20, a search that returns 15 items
        /// stops at the early return, so a result set smaller than one page never pages. The
        /// IsRunningActivity check keeps repeated appearances of the last row from starting
        /// overlapping loads.
        /// </summary>
        private void SearchListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            if ((e.Item == null) ||
                SearchPageVm.IsRunningActivity ||
                SearchPageViewModel.searchResult.Count < Constants.PAGE_SIZE)
            {
                return;
            }

            // Items that are not Content are skipped. The match is by ID against the last element
            // of searchResult, so any earlier item with the same ID would also start paging.
            // FirstClick is set before GetPagedContent is called with the mode string "paging".
            if (e.Item is Content)
            {
                //Condition
                if (((e.Item as Content).ID == SearchPageViewModel.searchResult[(SearchPageViewModel.searchResult.Count - 1)].ID))
                {
                    //finish the first click
                    SearchPageVm.FirstClick = true;
                    SearchPageVm.GetPagedContent("paging");
                }
            }

        }

        /// <summary>
        /// Only text of 30 characters or fewer is checked here. That text may hold only ASCII
        /// letters, digits, spaces and the listed accented vowels; any other character puts back
        /// e.OldTextValue, which undoes the last edit. Text longer than 30 characters skips the
        /// check.
        /// </summary>
        private void TxtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (serachEntry.Text.Length <= 30)
            {
                if (!Regex.IsMatch(serachEntry.Text, "^[a-zA-Z0-9òóàáùúèéÀÁÈÉÌÍÒÓÙÚ ]*$"))
                {
                    // The character examined is the last one in the text, which is the typed one
                    // only when typing at the end. An error is shown only when that character
                    // equals character code 42. ErrorMsg is set to null and then to the message,
                    // so the property changes value even when the same message is already set.
                    var ColorChangeValue = (serachEntry.Text[serachEntry.Text.Length - 1]);
                    string OldText = e.OldTextValue;
                    // Putting back the old text raises TextChanged again. The old text normally
                    // passes the check, which ends the cycle.
                    serachEntry.Text = OldText;
                    if (ColorChangeValue == Convert.ToChar(42))
                    {
                        SearchPageVm.ErrorMsg = null;
                        SearchPageVm.ErrorMsg = "Formato non valido (* non ammesso)";
                    }
                }
            }
        }

        #region Private Methods
        /// <summary>
        /// Sizes the back, parent and search buttons from ImageSizeProvider, and gives SearchGrid
        /// the same top margin as the close-button margin. The entry font set first is always
        /// replaced by the platform branch below: Android takes its sizes from the providers, and
        /// other platforms use a fixed height of 40 and a font size of 16.
        /// </summary>
        public void SetControls()
        {
            BtnBack.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnBack.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnBack.Margin = ImageSizeProvider.SetMarginCloseButton();

            BtnParent.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnParent.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnParent.Margin = ImageSizeProvider.SetMarginCloseButton();

            SearchGrid.Margin = new Thickness(0, ImageSizeProvider.SetMarginCloseButton().Top, 0, 0);

            btnSearch.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            btnSearch.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();

            serachEntry.FontSize = FontSizeProvider.SetMediumFont();
            txtErrorMsg.FontSize = FontSizeProvider.SetSmallFont();
            if (Device.RuntimePlatform == Device.Android)
            {
                SearchGrid.HeightRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
                serachEntry.HeightRequest = ImageSizeProvider.SetCloseButtonMediumWidth();

                serachEntry.FontSize = FontSizeProvider.MediumFont;
            }
            else
            {
                serachEntry.HeightRequest = 40;
                serachEntry.FontSize = 16;
            }
        }

        /// <summary>
        /// Builds the three button rows in the order category, age, sort, then calls StopTimer,
        /// which marks first launch done and cancels the token source.
        /// </summary>
        private void LoadList()
        {
            categoryGridlist();
            AgeGridList();
            SortGridList();

            StopTimer();
        }

        /// <summary>
        /// Rebuilds the whole sort row from SortList each time. Entries with SortDefault true are
        /// drawn filled and the rest outlined, and the new row replaces whatever SortGrid held.
        /// Because the selection lives only in SortList, NxtSortButton_Clicked just changes flags
        /// and calls this method again.
        /// </summary>
        private void SortGridList()
        {
            RoundedCornerButton nxtButton;
            StackLayout stackLayout = new StackLayout();

            nxtButton = new RoundedCornerButton();

            // Any entry with SortDefault true is drawn as selected, so if several are flagged,
            // several appear selected.
            foreach (var item in SearchPageVm.SortList)
            {
                if (item.SortDefault == true)
                {
                    nxtButton = new RoundedCornerButton
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        Text = item.SortName,
                        TextColor = Color.White,
                        BackgroundColor = Color.Red,
                        Background = Color.Red,
                        BorderColor = Color.White,
                        WidthRequest = 220,
                        HeightRequest = 50,
                        ButtonType = "category",
                        Margin = new Thickness(0, 10, 0, 0)
                    };
                }
                else
                {
                    nxtButton = new RoundedCornerButton
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        Text = item.SortName,
                        TextColor = Color.FromHex("158be4"),
                        BackgroundColor = Color.White,
                        Background = Color.Transparent,
                        BorderColor = Color.White,
                        WidthRequest = 220,
                        HeightRequest = 50,
                        ButtonType = "category",
                        Margin = new Thickness(0, 10, 0, 0)
                    };
                }
                // Every rebuild gives fresh buttons their own handler. SortGrid.Children.Clear()
                // drops the old buttons, so handlers do not pile up on the buttons on screen.
                nxtButton.Clicked += NxtSortButton_Clicked;

                stackLayout.Children.Add(nxtButton);
            }

            stackLayout.Orientation = StackOrientation.Horizontal;
            stackLayout.HorizontalOptions = LayoutOptions.Center;
            stackLayout.Padding = new Thickness(20, 0, 20, 0);

            SortGrid.Children.Clear();
            SortGrid.Children.Add(stackLayout);

        }

        /// <summary>
        /// Makes the tapped sort option the default. If DefaultsortOrderList already holds the
        /// tapped name, nothing is cleared and that entry is flagged again. Otherwise every default
        /// entry, and its SortList twin, has SortDefault cleared before the tapped one is set. For
        /// example, with default "A", tapping "B" clears A in both lists, sets B, passes B's SortID
        /// to the command and redraws the row with B filled.
        /// </summary>
        private void NxtSortButton_Clicked(object sender, EventArgs e)
        {
            string selected = (sender as Button).Text;
            int? num = null;

            int count = SearchPageVm.DefaultsortOrderList.Count;
            DefaultsortOrder defaultsortOrder = null;
            if (count > 0)
            {
                defaultsortOrder = SearchPageVm.DefaultsortOrderList.FirstOrDefault(a => a.SortName == selected);
            }

            if (defaultsortOrder == null)
            {
                foreach (var defaultitem in SearchPageVm.DefaultsortOrderList)
                {
                    if (defaultitem.SortName == selected)
                        return;

                    var sortlist = SearchPageVm.SortList.FirstOrDefault(a => a.SortName == defaultitem.SortName);
                    defaultitem.SortDefault = false;
                    sortlist.SortDefault = false;
                }
            }
            foreach (var item in SearchPageVm.SortList)
            {
                if (selected == item.SortName)
                {
                    item.SortDefault = true;
                    num = item.SortID;
                }
            }
            // The command gets the chosen SortID, or null if no SortList name matched the tapped
            // text. IsChanged marks the filters as changed before the row is redrawn.
            SearchPageVm.DefaultsortOrderListCommand.Execute(num);
            SearchPageVm.IsChanged = true;
            SortGridList();
        }

        /// <summary>
        /// Each time the page appears, the clear icon is hidden and the age row is rebuilt. The
        /// rebuilt selection comes from the active profile, not from SearchPageVm.AgeGroup, so a
        /// profile change since the last visit shows up and a tapped selection is redrawn from the
        /// profile.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            clearEntry.IsVisible = false;

            if (SearchPageVm.AgeList != null)
            {
                AgeGridList();
            }

        }
        /// <summary>
        /// Builds two layouts in row 0 of ageGrid. First comes a row of disabled solid "circle"
        /// buttons, then the clickable age-group buttons, which are added later and so are drawn on
        /// top. The circle row has 4 units of extra top padding, so it shows under the buttons with
        /// a small offset.
        /// </summary>
        private void AgeGridList()
        {
            RoundedCornerButton btn = new RoundedCornerButton();
            RoundedCornerButton circle = new RoundedCornerButton();
            StackLayout stackLayout = new StackLayout();
            StackLayout stackLayout1 = new StackLayout();
            DAL.Models.Profile profile = null;

            if (BaseViewModel.AppContext.ProfileId != null)
            {
                profile = BaseViewModel.AppContext.Profiles.FirstOrDefault(a => a.ID == BaseViewModel.AppContext.ProfileId);
            }

            foreach (var item in SearchPageVm.AgeList)
            {
                btn.BindingContext = item;
                circle = new RoundedCornerButton
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.FromHex("#912d37"),
                    Background = Color.FromHex("#912d37"),
                    WidthRequest = 220,
                    BorderColor = Color.FromHex("#912d37"),
                    IsBorderColorRed = true,
                    IsEnabled = false,
                    Margin = new Thickness(0, 10, 0, 0)
                };

                // Buttons are styled from the profile's age group when a profile is found. Without
                // one, each group gets an unselected button.
                var age2 = string.Empty;
                if (profile != null)
                {
                    // The profile's group gets " ANNI" added and is mapped to a button label.
                    // "2-3" becomes "2-4 ANNI", "4-6" stays "4-6 ANNI" and "7-8" becomes "6-8
                    // ANNI". Any other value leaves age2 empty, so no button is highlighted.
                    var age = profile.Agegroup + " ANNI";
                    if (age == "2-3 ANNI")
                        age2 = "2-4 ANNI";
                    if (age == "4-6 ANNI")
                        age2 = "4-6 ANNI";
                    if (age == "7-8 ANNI")
                        age2 = "6-8 ANNI";
                }

                // Matching compares the whole label, so only an AgeList entry whose AgeGroup text
                // is exactly the mapped label, " ANNI" suffix included, is drawn selected.
                if (profile != null && age2 == item.AgeGroup.ToString())
                {

                    btn = new RoundedCornerButton
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        Text = item.AgeGroup,
                        TextColor = Color.White,
                        BackgroundColor = Color.Red,
                        Background = Color.White,
                        WidthRequest = 220,
                        BorderColor = Color.Red,
                        IsBorderColorRed = true,
                        Margin = new Thickness(0, 10, 0, 0)
                    };
                }
                else
                {

                    btn = new RoundedCornerButton
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        Text = item.AgeGroup,
                        TextColor = Color.FromHex("#158be4"),
                        BackgroundColor = Color.White,
                        Background = Color.White,
                        WidthRequest = 220,
                        BorderColor = Color.Red,
                        IsBorderColorRed = true,
                        Margin = new Thickness(0, 10, 0, 0)
                    };

                }

                btn.Clicked += AgeButton_Clicked;

                stackLayout.Children.Add(btn);
                stackLayout1.Children.Add(circle);
            }

            stackLayout.Orientation = StackOrientation.Horizontal;
            stackLayout.HorizontalOptions = LayoutOptions.Center;
            stackLayout.Padding = new Thickness(20, 0, 20, 0);

            stackLayout1.Orientation = StackOrientation.Horizontal;
            stackLayout1.HorizontalOptions = LayoutOptions.Center;
            stackLayout1.Padding = new Thickness(20, 4, 20, 0);

            // Clearing first lets OnAppearing call this again and again without stacking copies of
            // the rows.
            this.ageGrid.Children.Clear();
            this.ageGrid.Children.Add(stackLayout1);
            this.ageGrid.Children.Add(stackLayout);

            Grid.SetRow(stackLayout1, 0);
            Grid.SetRow(stackLayout, 0);


        }

        /// <summary>
        /// Toggles the tapped age group and redraws the whole age row. The button whose text equals
        /// age is drawn outlined if the tapped button's Background was red, or filled red if it was
        /// not. Every other group is drawn outlined, so at most one is selected.
        /// SearchPageVm.AgeGroup is set to the group when it is selected and to an empty string
        /// when it is cleared.
        /// </summary>
        private void AgeGroupButtonStyle(string age, RoundedCornerButton roundedCornerButton)
        {
            RoundedCornerButton btn = new RoundedCornerButton();
            RoundedCornerButton circle = new RoundedCornerButton();
            StackLayout stackLayout = new StackLayout();
            StackLayout stackLayout1 = new StackLayout();

            foreach (var item in SearchPageVm.AgeList)
            {
                btn.BindingContext = item;
                if (age == item.AgeGroup.ToString())
                {
                    btn = new RoundedCornerButton();

                    // Example: tapping an outlined "4-6 ANNI" finds a Background that is not red,
                    // so the new "4-6 ANNI" button is red and AgeGroup becomes "4-6 ANNI". The new
                    // button's Background is red, so tapping it again takes this branch, draws it
                    // white and sets AgeGroup to "".
                    if (roundedCornerButton.Background.Equals(Color.Red))
                    {
                        btn.HorizontalOptions = LayoutOptions.FillAndExpand;
                        btn.VerticalOptions = LayoutOptions.Center;
                        btn.Text = item.AgeGroup;
                        btn.TextColor = Color.FromHex("#158be4");
                        btn.BackgroundColor = Color.White;
                        btn.Background = Color.White;
                        btn.WidthRequest = 220;
                        btn.BorderColor = Color.Red;
                        btn.Margin = new Thickness(0, 10, 0, 0);
                        roundedCornerButton.Background = Color.White;
                        SearchPageVm.AgeGroup = "";
                    }
                    else
                    {
                        btn.HorizontalOptions = LayoutOptions.FillAndExpand;
                        btn.VerticalOptions = LayoutOptions.Center;
                        btn.Text = item.AgeGroup;
                        btn.TextColor = Color.FromHex("#ffffff");
                        btn.BackgroundColor = Color.Red;
                        btn.Background = Color.Red;
                        btn.WidthRequest = 220;
                        btn.BorderColor = Color.Red;
                        btn.Margin = new Thickness(0, 10, 0, 0);
                        roundedCornerButton.Background = Color.Red;
                        roundedCornerButton.TextColor = Color.FromHex("#ffffff");
                        SearchPageVm.AgeGroup = item.AgeGroup;
                    }
                }
                else
                {

                    btn = new RoundedCornerButton
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        Text = item.AgeGroup,
                        TextColor = Color.FromHex("#158be4"),
                        BackgroundColor = Color.White,
                        Background = Color.White,
                        WidthRequest = 220,
                        BorderColor = Color.Red,
                        IsBorderColorRed = true,
                        Margin = new Thickness(0, 10, 0, 0)
                    };

                }

                btn.Clicked += AgeButton_Clicked;

                stackLayout.Children.Add(btn);

                circle = new RoundedCornerButton
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.FromHex("#912d37"),
                    Background = Color.FromHex("#912d37"),
                    WidthRequest = 220,
                    BorderColor = Color.FromHex("#912d37"),
                    IsBorderColorRed = true,
                    IsEnabled = false,
                    Margin = new Thickness(0, 10, 0, 0)
                };

                stackLayout1.Children.Add(circle);
            }

            stackLayout.Orientation = StackOrientation.Horizontal;
            stackLayout.HorizontalOptions = LayoutOptions.Center;
            stackLayout.Padding = new Thickness(20, 0, 20, 0);

            stackLayout1.Orientation = StackOrientation.Horizontal;
            stackLayout1.HorizontalOptions = LayoutOptions.Center;
            stackLayout1.Padding = new Thickness(20, 4, 20, 0);

            ageGrid.Children.Clear();
            ageGrid.Children.Add(stackLayout1);
            ageGrid.Children.Add(stackLayout);

            Grid.SetRow(stackLayout1, 0);
            Grid.SetRow(stackLayout, 0);

        }

        /// <summary>
        /// AgeGroup Button Single Selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AgeButton_Clicked(object sender, EventArgs e)
        {
            // Age can be picked by hand only when no profile matches ProfileId or the matching
            // profile has no age group. Otherwise the popup is shown, and the row stays as
            // AgeGridList drew it from the profile.
            var ageGroup = BaseViewModel.AppContext.Profiles.FirstOrDefault(a => a.ID == BaseViewModel.AppContext.ProfileId)?.Agegroup;
            if (string.IsNullOrEmpty(ageGroup))
            {
                string selected = (sender as RoundedCornerButton).Text;
                string age = string.Empty;
                RoundedCornerButton btn = sender as RoundedCornerButton;
                AgeGroupButtonStyle(selected, btn);
                btn.TextColor = Color.FromHex("#ffffff");
                SearchPageVm.IsChanged = true;
            }
            else
            {
                PopUpGrid.IsVisible = true;
            }

        }

        /// <summary>
        /// Builds the category row from CategoryList, using each item's stored hex colours, with a
        /// disabled circle row drawn beneath it as in AgeGridList. It adds to categoryGrid without
        /// clearing it, so each call would add another pair of rows; here it runs only from
        /// LoadList in the constructor.
        /// </summary>
        private void categoryGridlist()
        {
            RoundedCornerButton btn = new RoundedCornerButton();
            RoundedCornerButton circle = new RoundedCornerButton();

            StackLayout stackLayout = new StackLayout();
            StackLayout stackLayout1 = new StackLayout();

            foreach (var item in SearchPageVm.CategoryList)
            {
                btn.BindingContext = item;
                btn = new RoundedCornerButton
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Text = item.CategoryName,
                    TextColor = Color.FromHex(item.CategoryForeColor),
                    BackgroundColor = Color.FromHex(item.CategoryBackColor),
                    Background = Color.White,
                    WidthRequest = 220,
                    BorderColor = Color.Red,
                    IsBorderColorRed = true,
                    IsBorderColorWhite = true,
                    ButtonType = "category",
                    Margin = new Thickness(0, 10, 0, 0)
                };

                circle = new RoundedCornerButton
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.FromHex("#912d37"),
                    Background = Color.FromHex("#912d37"),
                    WidthRequest = 220,
                    BorderColor = Color.FromHex("#912d37"),
                    IsBorderColorRed = true,
                    IsEnabled = false,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                btn.IsBorderColorRed = true;
                btn.Clicked += NxtButton_Clicked;

                stackLayout.Children.Add(btn);
                stackLayout1.Children.Add(circle);
            }

            stackLayout.Orientation = StackOrientation.Horizontal;
            stackLayout.HorizontalOptions = LayoutOptions.Center;
            stackLayout.Padding = new Thickness(20, 0, 20, 0);

            stackLayout1.Orientation = StackOrientation.Horizontal;
            stackLayout1.HorizontalOptions = LayoutOptions.Center;
            stackLayout1.Padding = new Thickness(20, 4, 20, 0);

            categoryGrid.Children.Add(stackLayout1);
            categoryGrid.Children.Add(stackLayout);

            Grid.SetRow(stackLayout1, 0);
            Grid.SetRow(stackLayout, 0);
        }

        /// <summary>
        /// Toggles one category in place, because the row is not rebuilt. A name found in
        /// SelectedCategories gets the unselected colours (#ffffff back, #158be4 text); any other
        /// name gets #ea2228 back and #ffffff text. The colours are saved into CategoryList and
        /// also applied to the tapped button, through BackgroundColor on iOS and Background
        /// elsewhere. Example: with "X" selected, tapping "X" restyles it as unselected, while
        /// tapping "Y" marks Y and passes Y's ID.
        /// </summary>
        private void NxtButton_Clicked(object sender, EventArgs e)
        {
            string selected = (sender as Button).Text;
            int? defaultCategoryID = null;
            Categories defaultCategory = null;

            if (SearchPageVm.SelectedCategories.Count > 0)
            {
                defaultCategory = SearchPageVm.SelectedCategories.FirstOrDefault(a => a.CategoryName == selected);
            }

            foreach (var item in SearchPageVm.CategoryList)
            {
                if (defaultCategory != null)
                {
                    if (defaultCategory.CategoryName == item.CategoryName)
                    {
                        item.CategoryBackColor = "#ffffff";
                        item.CategoryForeColor = "#158be4";
                        defaultCategoryID = item.CategoryID;
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            (sender as RoundedCornerButton).BackgroundColor = Color.FromHex("#ffffff");
                        }
                        else
                        {
                            (sender as RoundedCornerButton).Background = Color.FromHex("#ffffff");
                        }
                        (sender as RoundedCornerButton).TextColor = Color.FromHex("#158be4");
                    }
                }
                else
                {
                    if (selected == item.CategoryName)
                    {
                        item.CategoryBackColor = "#ea2228";
                        item.CategoryForeColor = "#ffffff";
                        defaultCategoryID = item.CategoryID;
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            (sender as RoundedCornerButton).BackgroundColor = Color.FromHex("#ea2228");
                        }
                        else
                        {
                            (sender as RoundedCornerButton).Background = Color.FromHex("#ea2228");
                        }
                        (sender as RoundedCornerButton).TextColor = Color.FromHex("#ffffff");
                    }
                }
            }
            // The same CategoryID goes to the command whether the category is being selected or
            // cleared, and the command is not told which. If no CategoryList name matched, null is
            // passed.
            SearchPageVm.CategorySelectedCommand.Execute(defaultCategoryID);
            SearchPageVm.IsChanged = true;

        }

        /// <summary>
        /// Stop Timer
        /// <list type="bullet">
        /// <item>Method Name: StopTimer</item>
        /// </list>
        ///
        /// </summary>
        private void StopTimer()
        {
            // Marks first launch done, then puts a new CancellationTokenSource into the field in
            // one atomic step and cancels the old one. Anything holding the old token sees it
            // cancelled, while later code that reads the field gets a source that is not
            // cancelled.
            SearchPageVm.Firstlaunch = false;

            Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
        }

        private void OverlayImageTapped(object sender, EventArgs e)
        {
        }

        #endregion

        #region Override
        /// <summary>
        /// The hardware back button works in order of priority. It closes the age popup first; if
        /// the popup is closed it collapses the filter overlay, when GridSearchResults and
        /// ImageSearchResults are both visible; only otherwise does it navigate back through the
        /// view model. Returning true always blocks the platform's default back handling, so
        /// NavigateBackCommand is the only way back leaves this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (PopUpGrid.IsVisible)
            {
                PopUpGrid.IsVisible = false;
            }
            else if (GridSearchResults.IsVisible && ImageSearchResults.IsVisible)
            {
                //Backbuttom Search Remove Overly
                SearchPageVm.CloseFilterExpand();
            }
            else
            {
                SearchPageVm.NavigateBackCommand.Execute();
            }
            return true;
        }
        #endregion
    }
}
