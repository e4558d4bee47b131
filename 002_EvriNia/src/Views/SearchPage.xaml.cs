/*
 * Runs a search screen made of a text entry and rows of filter buttons. Typed text is checked
 * character by character and passed to the view model for autocomplete suggestions, which appear
 * in a grid under the entry. The category, age and sort buttons are built in code from the view
 * model's lists. The constructor wires the entry, suggestion grid and popup handlers and builds
 * the filter rows through LoadList. Button clicks write the chosen category, age group or sort
 * order back to the view model held in SearchPageVm and then execute its SearchCommand. A popup
 * grid appears when an age change is refused and closes on an image tap or the back button.
 */
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using EvriNia.Controls;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPage : ContentPage
    {
        /// <summary>
        /// Flag read by WrapPanelCall; when set, that method reinitializes the view model and
        /// clears it again.
        /// </summary>
        bool isOpen = false;

        /// <summary>
        /// Cancellation source polled by the StartTimerLoadList timer. StopTimer replaces it with a
        /// new source and cancels the one it replaces, so later checks read the replacement.
        /// </summary>
        private CancellationTokenSource cancellation;

        /// <summary>
        /// View model taken from the XAML BindingContext. Its lists drive every button row, and the
        /// click handlers write selections back into it.
        /// </summary>
        SearchPageViewModel SearchPageVm;

        public SearchPage()
        {
            // Must run first, because the BindingContext cast and every named control used below
            // only exist after the XAML is loaded.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            SearchPageVm = (SearchPageViewModel)BindingContext;
            SearchPageVm.IsRunningActivity = true;
            SearchPageVm.GetFilterList();
            cancellation = new CancellationTokenSource();
            // Subscribed before SerachEntry_TextChanged (added further down), so on each change
            // the character check runs before the autocomplete reload.
            serachEntry.TextChanged += TxtName_TextChanged;
            SetLayoutForSubscriptionPage();
            SetControls();
            PopUpGrid.IsVisible = false;
            ImageTap.Tapped +=ImageTap_Tapped;
            // Builds the category, age, sort and default-order rows at once from the lists the
            // view model has at this point.
            LoadList();

            // Label color depends on the local hour: the hex color from 08:00 up to 19:59, white
            // otherwise, e.g. 19:30 gives the hex color and 20:05 gives white.
            if (DateTime.Now.TimeOfDay.Hours < 20 && DateTime.Now.TimeOfDay.Hours >= 8)
            {
                CategoryLabelText.TextColor = Color.FromHex("#02488f");
                AgeLabelText.TextColor = Color.FromHex("#02488f");
            }
            else
            {
                CategoryLabelText.TextColor = Color.White;
                AgeLabelText.TextColor = Color.White;
            }
           

            // Not awaited, so the constructor goes on while the first suggestion list for empty
            // text loads.
            LoadSearchResult(string.Empty);

            serachEntry.Focused += SerachEntry_Focused;
            serachEntry.Unfocused += SerachEntry_Unfocused;
            serachEntry.TextChanged += SerachEntry_TextChanged;
            btnCloseSugestion.Clicked += BtnCloseSugestion_Clicked;
            // Picking a suggestion writes it into the entry, which fires both TextChanged
            // handlers. It then runs the search, reloads suggestions for empty text and hides the
            // suggestion grid.
            GrdView.ItemSelected += delegate(object sender, EventArgs<object> e)
            {
                if (e.Value != null)
                {
                    serachEntry.Text = e.Value.ToString();
                    ((SearchPageViewModel)this.BindingContext).SearchCommand.Execute();
                    LoadSearchResult(string.Empty);
                    SuggestionGrid.IsVisible = false;
                }
            };
            // Pressing the keyboard's completion key runs the search with whatever text the entry
            // holds.
            serachEntry.Keyboard =  Keyboard.Text;
            serachEntry.Completed += delegate(object s, EventArgs e)
            {
                 SearchPageVm.SearchCommand.Execute();
            };
        }

        /// <summary>
        /// Reloads suggestions on every text change, including changes made in code, such as the
        /// revert in TxtName_TextChanged or a suggestion pick.
        /// </summary>
        private async void SerachEntry_TextChanged(object sender, TextChangedEventArgs e)
        {

            await LoadSearchResult(serachEntry.Text);
        }

        /// <summary>
        /// Clears the text and hides the clear button. Refocusing the entry fires
        /// SerachEntry_Focused, which reloads suggestions for the now empty text.
        /// </summary>
        private void ClearTapped(object sender, EventArgs e)
        {
            serachEntry.Text = string.Empty;
            clearEntry.IsVisible = false;
            serachEntry.Focus();
        }

        /// <summary>
        /// Gets suggestions from the view model and sizes the grid to fit them. Any exception
        /// leaves the grid and its visibility as they were.
        /// </summary>
        private async Task LoadSearchResult(string searchText)
        {
            try
            {
                // Shown on each load; only ClearTapped and OnAppearing hide it again.
                clearEntry.IsVisible = true; 
                List<string> newsSource = new List<string>();
                newsSource = await SearchPageVm.LoadSearchAutocomplete(searchText);
                GrdView.ItemsSource = new ObservableCollection<string>(newsSource);
                if (newsSource.Count > 0)
                {
                    // Height is whole rows times row height. For example, 7 suggestions in 3
                    // columns gives Math.Ceiling(7 / 3.0) = 3 rows, so the height is 3 ×
                    // ItemHeight. The 1.0 factor keeps the division from truncating to 2. With no
                    // suggestions the earlier height is kept.
                    GrdView.HeightRequest = GrdView.ItemHeight * (Math.Ceiling(newsSource.Count * 1.0 / GrdView.ColumnCount));
                }
                // The grid shows only when there are suggestions and the entry still has focus, so
                // a result that comes back after focus is lost stays hidden.
                SuggestionGrid.IsVisible = newsSource.Count > 0 && serachEntry.IsFocused;


            }
            catch (Exception e)
            {
            }
        }

        private void BtnCloseSugestion_Clicked(object sender, EventArgs e)
        {
            SuggestionGrid.IsVisible = false;
        }

        /// <summary>
        /// Losing focus always hides suggestions; they come back on the next focus or text change.
        /// </summary>
        private void SerachEntry_Unfocused(object sender, FocusEventArgs e)
        {
            SuggestionGrid.IsVisible = false;
        }

        private async void SerachEntry_Focused(object sender, FocusEventArgs e)
        {
            // Swaps null for an empty string so the suggestion call always gets a string.
            if (serachEntry.Text == null)
                serachEntry.Text = "";

            await LoadSearchResult(serachEntry.Text);
        }

        /// <summary>
        /// Adds three rows and three columns with star sizes. Each set sums to 100, so the middle
        /// cell takes 80% × 46% on Android and 78% × 59% elsewhere. It adds definitions without
        /// clearing them, so it is meant to run once, from the constructor.
        /// </summary>
        private void SetLayoutForSubscriptionPage()
        {
            if (Device.RuntimePlatform == "Android")
            {
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(46, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
            }
            else
            {
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(78, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(59, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            }
        }
      
        /// <summary>
        /// Sizes the rounded box from ControlSizeProvider and makes both headings 8 units larger
        /// than the platform's Large size.
        /// </summary>
        public void SetControls()
        {
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            if (Device.RuntimePlatform == "Android")
            {
                // Only Android screens wider than 1920 get the box scaled by 1.5 on top of the
                // provider size.
                if(App.ScreenWidth > 1920)
                    RoundedBoxViewControl.Scale = 1.5;
            }
            BtnCloseLayout.Margin = ImageSizeProvider.SetMarginCloseButton();
            Heading1.FontSize = Device.GetNamedSize(NamedSize.Large, Heading1) + 8;
            Heading2.FontSize = Device.GetNamedSize(NamedSize.Large, Heading2) + 8;
        }

        /// <summary>
        /// Tapping the popup image dismisses the popup that AgeButton_Clicked opened.
        /// </summary>
        private void ImageTap_Tapped(object sender, EventArgs e)
        {

            PopUpGrid.IsVisible = false;
        }

        /// <summary>
        /// Rejects any edit that leaves text outside the allowed letters, digits, listed accented
        /// vowels and spaces, by putting the old text back. Texts longer than 30 characters are not
        /// checked.
        /// </summary>
        void TxtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            var oldValue = e.OldTextValue;
            var newValue = e.NewTextValue;
            Regex regex = new Regex(@"^[a-zA-Z0-9òóàáùúèéÀÁÈÉÌÍÒÓÙÚ ]*$");
            if (serachEntry.Text.Length <= 30 && !regex.IsMatch(serachEntry.Text))
            {
                // Length growth gives the index of the new character when typing at the end. For
                // example, "abc" becoming "abc#" gives 4 − (4 − 3) = 3, which is '#'.
                int inputIndex = serachEntry.Text.Length - (newValue.Length - oldValue.Length);
                if (inputIndex >= serachEntry.Text.Length)
                {
                    // When a selection is replaced the length does not grow, so the first
                    // character that differs from the old text is read instead.
                    inputIndex = 0;
                    // Example: "abc" with "b" replaced by "#" gives "a#c". The length is
                    // unchanged, so the first index is 3. The scan stops at index 1, where '#'
                    // differs from 'b'.
                    while (inputIndex < oldValue.Length && inputIndex < serachEntry.Text.Length - 1 && oldValue[inputIndex] == serachEntry.Text[inputIndex])
                        inputIndex++;
                }
                char inputText = serachEntry.Text[inputIndex];
                // Restoring the old text fires TextChanged again. The old text passes the pattern,
                // so this branch does not run a second time.
                serachEntry.Text = e.OldTextValue;
                // Only for the one character code tested here is an error message set; other
                // rejected characters are dropped silently.
                if (inputText == Convert.ToChar((Int16)42))
                {
                    // Clearing the message first makes the next assignment count as a change even
                    // when the same message is already shown.
                    SearchPageVm.ErrorMsg = null;
                    SearchPageVm.ErrorMsg = "Formato non valido (* non ammesso)";
                }
            }
        }

        private void StartTimerLoadList()
        {
            // Polls every 3 seconds. The callback's return value decides whether it runs again: it
            // stops when cancellation is requested or once Firstlaunch lets LoadList run, and
            // keeps polling otherwise.
            Device.StartTimer(new TimeSpan(0, 0, 3), () =>
            {
                if (this.cancellation.IsCancellationRequested)
                {
                    return false;
                }
                if (this.SearchPageVm.Firstlaunch == true)
                {
                    this.LoadList();
                    return false;
                }
                return true;
            });
        }

        /// <summary>
        /// The rows are built in a fixed order. Ending with StopTimer resets Firstlaunch, so a
        /// running poll will not rebuild them again.
        /// </summary>
        private void LoadList()
        {

            this.categoryGridlist();
            this.AgeGridList();
            this.SortOrderList();
            this.defaultOrderList();
            this.StopTimer();
            
        }

        
        private void StopTimer()
        {
            this.SearchPageVm.Firstlaunch = false;
            // Puts a new source into the field and cancels the one it replaces in a single atomic
            // step.
            Interlocked.Exchange(ref this.cancellation, new CancellationTokenSource()).Cancel();
        }
        /// <summary>
        /// Rebuilds the default-order row from scratch, with one bold button per entry; these
        /// buttons get no click handler. Clearing DefaultSort first lets NxtButton_SortClicked
        /// redraw it after each sort change.
        /// </summary>
        private void defaultOrderList()
        {
            StackLayout defaultsortorderRadioStackLayout = new StackLayout();
            foreach (var defaultsortorder in SearchPageVm.DefaultsortOrderList)
            {
                var defaultsortorderNxtButton = new Button
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    Text = defaultsortorder.SortName,
                    TextColor = Color.White,
                    BackgroundColor = Color.Transparent,
                    
                    BorderColor = Color.Transparent,
                    WidthRequest = 120,
                    Font = Font.SystemFontOfSize(17,FontAttributes.Bold)
                };
                defaultsortorderRadioStackLayout.Children.Add(defaultsortorderNxtButton);
            }
            DefaultSort.Children.Clear();

            DefaultSort.Children.Add(defaultsortorderRadioStackLayout);
            defaultsortorderRadioStackLayout.Orientation = StackOrientation.Horizontal;
            defaultsortorderRadioStackLayout.HorizontalOptions = LayoutOptions.StartAndExpand;

        }

        /// <summary>
        /// Adds one button per sort entry, each wired to NxtButton_SortClicked. SortGrid is not
        /// cleared, so each call appends another row.
        /// </summary>
        private void SortOrderList()
        {
            Button SortingNxtButton = new Button();
            StackLayout sortorderRadioStackLayout = new StackLayout();
            foreach (var sortorder in SearchPageVm.SortList)
            {
                var sortorderNxtButton = new Button
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Text = sortorder.SortName,
                    TextColor = Color.White,
                    BackgroundColor = Color.Transparent,
                    
                    BorderColor = Color.Transparent,
                    WidthRequest = 120,
                    Font = Font.SystemFontOfSize(17)
                };
                SortingNxtButton = sortorderNxtButton;
                sortorderRadioStackLayout.Children.Add(sortorderNxtButton);
                SortingNxtButton.Clicked += NxtButton_SortClicked;
           }

            SortGrid.Children.Add(sortorderRadioStackLayout);
            sortorderRadioStackLayout.Orientation = StackOrientation.Horizontal;
            sortorderRadioStackLayout.HorizontalOptions = LayoutOptions.StartAndExpand;
        }
       
        /// <summary>
        /// Finds the sort ID by comparing button text to SortName. If several entries share the
        /// name the last one wins; if none match, null is passed to the command.
        /// </summary>
        private void NxtButton_SortClicked(object sender, EventArgs e)
        {
            string selected = (sender as Button).Text;
            int? catid = null;
            foreach (var sortorder in SearchPageVm.SortList)
            {
                if (selected == sortorder.SortName)
                {
                    catid = sortorder.SortID;
                }
            }

            SearchPageVm.DefaultsortOrderListCommand.Execute(catid);
            // Redraws the default-order row, since the command may have changed
            // DefaultsortOrderList.
            this.defaultOrderList();
               
        }

        /// <summary>
        /// Looks up the active profile only when a ProfileId is set; otherwise null is passed on.
        /// </summary>
        private void AgeGridList() 
        {
            DAL.Models.Profile selectedProfile = null;
            if (BaseViewModel.AppContext.ProfileId.HasValue)
            {
                selectedProfile = BaseViewModel.AppContext.Profiles.FirstOrDefault(a => a.ID == BaseViewModel.AppContext.ProfileId);
            }
            AgeGroupButton(selectedProfile);
        }

        /// <summary>
        /// Draws the age row with the profile's age group preselected. Buttons are added only when
        /// a profile is given, so with a null profile the grid is cleared and left empty.
        /// </summary>
        private void AgeGroupButton(DAL.Models.Profile selectedprofile)
        {
            RoundedCornerButton NxtButton = new RoundedCornerButton();
            RoundedCornerButton hypenButton = new RoundedCornerButton();
            StackLayout ageRadioStackLayout = new StackLayout();
            StackLayout ageRadioStackLayout2 = new StackLayout();


            foreach (var ageGroup in SearchPageVm.AgeList)
            {
                NxtButton.BindingContext = ageGroup;
                if (selectedprofile != null)
                {
                    var agegroup = string.Empty;
                    // Example: profile age "2-3" gives "2-3 ANNI", which is mapped to "2-4 ANNI"
                    // and marks the list entry with that text. An empty profile age gives " ANNI",
                    // matches no mapping, and every button is drawn unselected.
                    var SelectedAge = selectedprofile.Agegroup + " ANNI";

                    // Dropdown age value is stored in string, But during filter process it is compared to Dropdown Contant string.
                    // So modify to Storested String to DropDown Contant string.

                    if (SelectedAge == "2-3 ANNI") {
                        agegroup = "2-4 ANNI";
                    }
                    else if (SelectedAge == "4-6 ANNI")
                    {

                        agegroup = "4-6 ANNI";
                    }
                    else if (SelectedAge == "7-8 ANNI")
                    {
                        agegroup = "6-8 ANNI";
                    }

                    if (agegroup == ageGroup.AgeGroup.ToString())
                    {
                        // The preselected button uses a red BackgroundColor while Background stays
                        // white. AgeGroupButtonStyle checks Background, not BackgroundColor, to
                        // decide its toggle.
                        var ageNxtButton = new RoundedCornerButton
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center,
                            Text = ageGroup.AgeGroup,
                            TextColor = Color.White,
                            BackgroundColor=Color.Red,
                            Background = Color.White,
                            BorderColor = Color.Red,
                            WidthRequest = 120,
                            HeightRequest = 50
                        };
                        NxtButton = ageNxtButton;
                    }
                    else
                    {
                        var ageNxtButton = new RoundedCornerButton
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center,
                            Text = ageGroup.AgeGroup,
                            TextColor = Color.FromHex("#158be4"),
                            BackgroundColor = Color.White,
                            Background = Color.White,
                            BorderColor = Color.Red,
                            WidthRequest = 120,
                            HeightRequest = 50
                        };
                        NxtButton = ageNxtButton;
                    }


                    NxtButton.Clicked += AgeButton_Clicked;
                    ageRadioStackLayout.Children.Add(NxtButton);

                    // A disabled backing button for each age. Its stack goes into the same grid
                    // row as the real buttons, 4 units lower.
                    hypenButton = new RoundedCornerButton
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        BackgroundColor = Color.FromHex("#912d37"),
                        Background = Color.FromHex("#912d37"),
                        WidthRequest = 120,
                        HeightRequest = 50,
                        BorderColor = Color.FromHex("#912d37"),
                        IsBorderColorRed = true,
                        IsEnabled = false
                    };
                    ageRadioStackLayout2.Children.Add(hypenButton);




                }
            }
            ageRadioStackLayout.Orientation = StackOrientation.Horizontal;
            ageRadioStackLayout.HorizontalOptions = LayoutOptions.StartAndExpand;

            ageRadioStackLayout2.Orientation = StackOrientation.Horizontal;
            ageRadioStackLayout2.HorizontalOptions = LayoutOptions.StartAndExpand;
            ageRadioStackLayout2.Padding= new Thickness(0, 4, 0,0);

            // Only this builder clears ageGrid. It is called again from OnAppearing, so the age
            // row is redrawn each time the page appears.
            ageGrid.Children.Clear();
            ageGrid.Children.Add(ageRadioStackLayout2);
            ageGrid.Children.Add(ageRadioStackLayout);
            Grid.SetRow(ageRadioStackLayout2, 0);
            Grid.SetRow(ageRadioStackLayout, 0);
        }
        /// <summary>
        /// Toggles one age group, given by its text, and redraws the row. If the clicked button's
        /// Background is red it is drawn unselected and the view model's AgeGroup is cleared;
        /// otherwise it becomes the only selected button and AgeGroup takes its text. Every other
        /// age is drawn unselected.
        /// </summary>
        private void AgeGroupButtonStyle(string age,RoundedCornerButton roundedCornerButton)
        {
            RoundedCornerButton NxtButton = new RoundedCornerButton();
            RoundedCornerButton hypenButton = new RoundedCornerButton();
            StackLayout ageRadioStackLayout = new StackLayout();
            StackLayout ageRadioStackLayout2 = new StackLayout();

            string Strage = age;
            foreach (var ageGroup in SearchPageVm.AgeList)
            {
                
                NxtButton.BindingContext = ageGroup;
                if (Strage == ageGroup.AgeGroup.ToString())
                {
                    var ageNxtButton = new RoundedCornerButton();
                    if (roundedCornerButton.Background.Equals(Color.Red))
                    {
                        ageNxtButton = new RoundedCornerButton
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            Text = ageGroup.AgeGroup,
                            TextColor = Color.FromHex("#158be4"),
                            BackgroundColor = Color.White,
                            Background = Color.White,
                            WidthRequest = 120,
                            HeightRequest = 50,
                            BorderColor = Color.Red,
                        };
                        // Stores the new state on the clicked button object itself; the buttons
                        // drawn below are new instances.
                        roundedCornerButton.Background = Color.White;
                        SearchPageVm.AgeGroup = "";
                    }
                    else
                    {
                        ageNxtButton = new RoundedCornerButton
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            Text = ageGroup.AgeGroup,
                            TextColor = Color.White,
                            BackgroundColor = Color.Red,
                            Background = Color.Red,
                            WidthRequest = 120,
                            HeightRequest = 50,
                            BorderColor = Color.Red,
                        };
                        roundedCornerButton.Background = Color.Red;
                        SearchPageVm.AgeGroup = ageGroup.AgeGroup;
                    }

                    NxtButton = ageNxtButton;
                }
                else
                {
                    var ageNxtButton = new RoundedCornerButton
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        Text = ageGroup.AgeGroup,
                        TextColor = Color.FromHex("#158be4"),
                        BackgroundColor = Color.White,
                        Background = Color.White,
                        WidthRequest = 120,
                        HeightRequest = 50,
                        BorderColor = Color.Red,
                    };
                    NxtButton = ageNxtButton;
                }
                NxtButton.Clicked += AgeButton_Clicked;
                ageRadioStackLayout.Children.Add(NxtButton);

                hypenButton = new RoundedCornerButton
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.FromHex("#912d37"),
                    Background = Color.FromHex("#912d37"),
                    WidthRequest = 120,
                    HeightRequest = 50,
                    BorderColor = Color.FromHex("#912d37"),
                    IsBorderColorRed = true,
                    IsEnabled = false
                };
                ageRadioStackLayout2.Children.Add(hypenButton);

              


            }
            ageRadioStackLayout.Orientation = StackOrientation.Horizontal;
            ageRadioStackLayout.HorizontalOptions = LayoutOptions.StartAndExpand;

            ageRadioStackLayout2.Orientation = StackOrientation.Horizontal;
            ageRadioStackLayout2.HorizontalOptions = LayoutOptions.StartAndExpand;
            ageRadioStackLayout2.Padding = new Thickness(0, 4, 0, 0);

            // ageGrid is not cleared here, so the new stacks go into row 0 on top of those already
            // there.
            ageGrid.Children.Add(ageRadioStackLayout2);
            ageGrid.Children.Add(ageRadioStackLayout);
            Grid.SetRow(ageRadioStackLayout2, 0);
            Grid.SetRow(ageRadioStackLayout, 0);
        }

        /// <summary>
        /// Age changes are allowed only when the active profile has no age group and no search is
        /// running. Otherwise the popup is shown and nothing changes.
        /// </summary>
        private void AgeButton_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(BaseViewModel.AppContext.Profiles.FirstOrDefault(a => a.ID == BaseViewModel.AppContext.ProfileId).Agegroup) && !SearchPageVm.SearchCommand.IsActive)
            {

                string selected = (sender as RoundedCornerButton).Text;
                var ageButton = sender as RoundedCornerButton;
                AgeGroupButtonStyle(selected,ageButton);
                SearchPageVm.SearchCommand.Execute();
           }
            else
                PopUpGrid.IsVisible = true;
        }

        /// <summary>
        /// Adds one category button per entry, colored from the category's stored hex strings, plus
        /// a disabled backing button for each in a second stack. A tap runs SearchCommand through
        /// the shared tap recognizer, and a click runs NxtButton_Clicked.
        /// </summary>
        private void categoryGridlist()
        {
            RoundedCornerButton NxtButton = new RoundedCornerButton();
            RoundedCornerButton hypenButton = new RoundedCornerButton();
            StackLayout CatRadioStackLayout = new StackLayout();
            StackLayout CatRadioStackLayout2 = new StackLayout();
            // One recognizer instance is shared by every category button in this build.
            var imageTapGestureadd = TapActionSearch();
          
            foreach (var category in SearchPageVm.CategoryList)
            {
                NxtButton.BindingContext = category;
                var categoryNxtButton = new RoundedCornerButton
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Text = category.CategoryName,
                    TextColor = Color.FromHex(category.CategoryForeColor),
                    BackgroundColor = Color.FromHex(category.CategoryBackColor),
                    Background = Color.White,

                    BorderColor = Color.Red,
                    WidthRequest = 120,
                    HeightRequest = 50,
                    ButtonType = "category"
                };
                NxtButton = categoryNxtButton;

                ((View)categoryNxtButton).GestureRecognizers.Add(imageTapGestureadd);

                categoryNxtButton.Clicked += NxtButton_Clicked;

                hypenButton = new RoundedCornerButton
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.FromHex("#912d37"),
                    Background = Color.FromHex("#912d37"),
                    WidthRequest = 120,
                    HeightRequest = 50,
                    BorderColor = Color.FromHex("#912d37"),
                    IsBorderColorRed = true,
                    IsEnabled = false
                };

                categoryNxtButton.IsBorderColorRed = true;
                CatRadioStackLayout.Children.Add(categoryNxtButton);
                CatRadioStackLayout2.Children.Add(hypenButton);


            }
            CatRadioStackLayout.Orientation = StackOrientation.Horizontal;
            CatRadioStackLayout.HorizontalOptions = LayoutOptions.StartAndExpand;

            CatRadioStackLayout2.Orientation = StackOrientation.Horizontal;
            CatRadioStackLayout2.HorizontalOptions = LayoutOptions.StartAndExpand;
            CatRadioStackLayout2.Padding = new Thickness(0, 4, 0, 0);

            categoryGrid.Children.Add(CatRadioStackLayout2);
            categoryGrid.Children.Add(CatRadioStackLayout);
            Grid.SetRow(CatRadioStackLayout2, 0);
            Grid.SetRow(CatRadioStackLayout, 0);
        }

        /// <summary>
        /// Toggles a category by its text. If it is already in SelectedCategories, its model and
        /// button return to the white/blue colors. Otherwise the matching category and button get
        /// the selected colors. The category's ID, or null if no name matches, is passed to
        /// CategorySelectedCommand before the search runs.
        /// </summary>
        private void NxtButton_Clicked(object sender, EventArgs e)
        {
            string selected = (sender as Button).Text;
            int? catId = null;
            Categories selectedCategories = null;
            if (SearchPageVm.SelectedCategories.Count > 0)
            {
                selectedCategories = SearchPageVm.SelectedCategories.FirstOrDefault(a => a.CategoryName == selected);
            }

            foreach (var category in SearchPageVm.CategoryList)
            {
                if (selectedCategories != null)
                {
                    if (selectedCategories.CategoryName == category.CategoryName)
                    {
                        category.CategoryBackColor = "#ffffff";
                        category.CategoryForeColor = "#158be4";
                        catId = category.CategoryID;

                        // iOS is colored through BackgroundColor and other platforms through
                        // Background; the same split appears for the selected colors below.
                        if (Device.RuntimePlatform == "iOS")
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
                else if (selected == category.CategoryName)
                {
                        // The colors are saved on the model, so categoryGridlist draws this state
                        // on its next build.
                        category.CategoryBackColor = "#ea2228";
                        category.CategoryForeColor = "#ffffff";
                        catId = category.CategoryID;
                        if (Device.RuntimePlatform == "iOS")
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

            SearchPageVm.CategorySelectedCommand.Execute(catId);
            SearchPageVm.SearchCommand.Execute();
        }

        /// <summary>
        /// Builds a single-tap recognizer that runs the view model's SearchCommand.
        /// </summary>
        private TapGestureRecognizer TapActionSearch()
        {

            return new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,

                Command = SearchPageVm.SearchCommand
            };

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The clear button starts hidden each time the page appears and is shown again by the
            // next suggestion load.
            clearEntry.IsVisible = false;
            if (SearchPageVm.AgeList != null)
            {
                // Redraws the age row so a profile changed elsewhere is reflected.
                AgeGridList();
            }
            if (Device.RuntimePlatform == "iOS")
            {
                ((SearchPageViewModel)this.BindingContext).Subscribe();
            }

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }


        void filter_Tapped(object sender, EventArgs e)
        {
        }
        void CloseBtn_Clicked(object sender, EventArgs e)
        {
        }
        void OverlayImageTapped(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// When the flag is set, it reinitializes the view model and clears the flag. It returns
        /// the flag's value after that, so false whenever the reset ran.
        /// </summary>
        private bool WrapPanelCall()
        {
            if (isOpen)
            {
                SearchPageVm.Initialize();
                isOpen = false;
            }

            return isOpen;
        }

        protected override bool OnBackButtonPressed()
        {
            // Back first closes an open popup; otherwise it runs the view model's back navigation.
            if (PopUpGrid.IsVisible)
                PopUpGrid.IsVisible = false;
            else
                ((SearchPageViewModel)this.BindingContext).NavigateBackCommand.Execute();
            // Returning true marks back as handled, so the platform's own back action never runs
            // on this page.
            return true;

        }
    }

}
