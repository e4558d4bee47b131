/*
 * Runs a full-screen video player page that hides its playback controls after idle periods,
 * switches between portrait and landscape layouts, and can overlay subscription and Wi-Fi sign-in
 * panels. One shared CancellationTokenSource drives the timers. Each timer captures the current
 * source and keeps ticking every five seconds until that source is cancelled.
 * StopTimerForAnimation swaps in a fresh source, so a Stop followed by Start restarts the
 * countdown. Taps, media events and size changes reveal the controls, restart the timers and
 * forward playback actions to the MediaPlayerPageViewModel held in _viewModel. Once the media
 * ends, a second timer on the same source starts the next episode.
 */
using Prism.Events;
using System;
using System.Threading;
using EvriNia.Controls;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels;
using Xamarin.Forms;

namespace EvriNia.Views
{
    public partial class MediaPlayerMobilePage : GradientContentPage
    {
        /// <summary>
        /// Shared by both five-second timers. Each timer holds the instance that was current when
        /// it started, so replacing this field stops only the timers started before the
        /// replacement.
        /// </summary>
        CancellationTokenSource cancellation;
        /// <summary>
        /// Set when playback reports it has ended. PlayTapped then starts the next episode instead
        /// of resuming, and any tap that reveals the controls clears it.
        /// </summary>
        bool IsMediaEnded;

        public MediaPlayerPageViewModel _viewModel;
        /// <summary>
        /// Stays DateTime.MinValue until the first seek-value change after construction, and is
        /// reset to now on every PlayTapped.
        /// </summary>
        public DateTime StartAt { get; private set; }
        public DateTime EndAt { get; private set; }
        public TimeSpan TotalAt { get; private set; }
        /// <summary>
        /// Becomes false when the controls are faded out. Only PauseTapped and OnAppearing on
        /// Android set it back to true, so once cleared, every screen tap runs the reveal path.
        /// </summary>
        public bool IsGridVisible { get; set; }
        public MediaPlayerMobilePage()
        {
            try
            {
                // The cast below depends on BindingContext already being a
                // MediaPlayerPageViewModel at this point. If the cast or any later step throws,
                // the catch below skips the remaining setup.
                this.InitializeComponent();
                StartColor = Color.FromHex("#47aeff");
                EndColor = Color.FromHex("#deecff");
                _viewModel = (MediaPlayerPageViewModel)BindingContext;
                NavigationPage.SetHasNavigationBar(this, false);
                SetMediaPlayerPageGridLayout();
                SetOverlayGridLayout();
                // Must exist before StartTimerForAnimation, which captures this instance for its
                // tick check.
                cancellation = new CancellationTokenSource();
                // The controls start visible and fade out after five seconds unless an interaction
                // restarts the timer.
                this.StartTimerForAnimation();
                MediaControl.PropertyChanged += MediaControl_PropertyChanged;
                MediaControl.CommandTap = new Command(ScreenTapped);
                MediaSliderControl.PropertyChanged += MediaSliderControl_PropertyChanged;
                // The subscription overlay starts hidden with zero size.
                // SubscriptionMobilePage_PropertyChanged expands it when the content turns out not
                // to be free.
                SubscriptionMobilePage.HeightRequest = 0;
                SubscriptionMobilePage.WidthRequest = 0;
                SubscriptionMobilePage.IsVisible = false;
                SubscriptionMobilePage.PropertyChanged += SubscriptionMobilePage_PropertyChanged;
                // When the subscription overlay asks for Wi-Fi sign-in, that panel takes the whole
                // screen and the subscription overlay collapses back to zero size.
                SubscriptionMobilePage.ShowWifiEvent += (s, e) =>
                {
                    this.ShowWifiAuthMobilePage(App.ScreenHeight, App.ScreenWidth, true);
                    this.ShowSubscriptionMobilePage(0, 0, false);
                };
                this.ShowWifiAuthMobilePage(0, 0, false);
                this.IsMediaEnded = false;
                this.IsGridVisible = true;
                TotalAt = new TimeSpan(0, 0, 0);
                StartAt = DateTime.MinValue;
                this._viewModel.IsRunning = true;
                this.SetControls();
            }
            catch(Exception e)
            {
             
            }
        }
        /// <summary>
        /// Sizes fonts, buttons and grids per platform through the Utilities providers. On
        /// platforms other than Android it also splits the initial height between PlayerGrid and
        /// ContentGrid, using the orientation stored in App.IsLandscape.
        /// </summary>
        public void SetControls()
        {
            TxtEpisodeTitle.FontSize = Utilities.FontSizeProvider.SetSmallFont();
            TxtEpisodeDescription.FontSize = Utilities.FontSizeProvider.SetMicroFont();
            BtnClose.HeightRequest = Utilities.ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnClose.WidthRequest = Utilities.ImageSizeProvider.SetCloseButtonMediumWidth();
            RatingTitle.FontSize = Utilities.FontSizeProvider.LargeFont; 
            // The Android branch only adjusts slider, button and colour settings. The PlayerGrid
            // and ContentGrid sizes for Android come from OnSizeAllocated.
            if (Device.RuntimePlatform.Equals("Android"))
            {
                MediaSliderControl.SliderButtonHeight = Utilities.ControlSizeProvider.SetSliderButtonHeight();
                MediaSliderControl.SliderButtonWidth = Utilities.ControlSizeProvider.SetSliderButtonWidth();
                //Pause and Play Button
                PlayButtonImage.Margin = new Thickness(0, -5, 0, 5);
                PauseButtonImage.Margin = new Thickness(0, -5, 0, 5);
                MediaPlayerGrid.BackgroundColor = Color.Transparent;
                PlayerGrid.BackgroundColor = Color.Black;
                ContentGrid.BackgroundColor = Color.Transparent;
            }
            else
            {
                MediaSliderControl.SliderHeight = Utilities.ControlSizeProvider.SetSliderHeight();
                PlayerGrid.BackgroundColor = Color.Black;
                MediaPlayerGrid.BackgroundColor = Color.Black;
                MediaSliderControl.SliderButtonHeight = Utilities.ControlSizeProvider.SetSliderButtonHeight();
                MediaSliderControl.SliderButtonWidth = Utilities.ControlSizeProvider.SetSliderButtonWidth();
                //Pause and Play Button
                PlayButtonImage.Margin = new Thickness(0, -7, 0, 7);
                PlayButtonImage.HeightRequest = Utilities.ImageSizeProvider.SetMediaControlButtonSize();
                PlayButtonImage.WidthRequest = Utilities.ImageSizeProvider.SetMediaControlButtonSize();
                PauseButtonImage.Margin = new Thickness(0, -7, 0, 7);
                PauseButtonImage.HeightRequest = Utilities.ImageSizeProvider.SetMediaControlButtonSize();
                PauseButtonImage.WidthRequest = Utilities.ImageSizeProvider.SetMediaControlButtonSize();

                int height = App.ScreenHeight;
                int width = App.ScreenWidth;
                if (App.IsLandscape)
                {
                    this.PlayerGrid.HeightRequest = height;
                    this.PlayerGrid.WidthRequest = width;
                    this.ContentGrid.HeightRequest = 0;
                    this.ContentGrid.IsVisible = false;
                }
                else
                {
                    // Portrait split. With a screen height of 800, PlayerGrid requests 800 / 2.103
                    // ≈ 380.4 and ContentGrid requests 800 / 1.535 ≈ 521.2. OnSizeAllocated
                    // applies the same ratios to the allocated height.
                    this.PlayerGrid.HeightRequest = height / 2.103;
                    this.PlayerGrid.WidthRequest = width;
                    this.ContentGrid.IsVisible = true;
                    this.ContentGrid.HeightRequest = height / 1.535;
                    this.ContentGrid.WidthRequest = width;

                }
            }
            this.SuggestedContentCollection.RowHeight = Utilities.ControlSizeProvider.SetSuggestedContentCollectionHeight();
          
        }
        /// <summary>
        /// Fades out the controls every five seconds until the captured source is cancelled.
        /// Returning false from the Device.StartTimer callback ends the repetition, so cancellation
        /// takes effect at the next tick, not immediately.
        /// </summary>
        private void StartTimerForAnimation()
        {
            try
            {
                // Copying the field means a later StopTimerForAnimation, which replaces the field,
                // still cancels this timer through its own reference.
                var cts = cancellation;
                Device.StartTimer(new TimeSpan(0, 0, 5), () =>
                {
                    if (cts.IsCancellationRequested)
                    {
                        return false;
                    }
                    else
                    {
                        CollapsePlayerGrid();
                        return true;
                    }
                });
            }
            catch (Exception e)
            {
                // Failures are reported through the view model's AzureService with the page name
                // and exception message. The other catch blocks in this class use the same
                // pattern.
                var c = ((MediaPlayerPageViewModel)BindingContext).AzureService;
                c.SendError("MediaPlayerPage", e, new System.Collections.Generic.Dictionary<string, string>() { {"MediaPlayerPage", e.Message } }, ActivityType.ERROR);
            }
        }
        /// <summary>
        /// Atomically stores a new source and cancels the previous one. Every timer holding the old
        /// source stops at its next tick, and timers started afterwards capture the new one.
        /// Calling this and then StartTimerForAnimation gives the user a full five seconds before
        /// the controls hide again.
        /// </summary>
        public void StopTimerForAnimation()
        {
            try
            {
                Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
            }
            catch (Exception e)
            {
                var c = ((MediaPlayerPageViewModel)BindingContext).AzureService;
                c.SendError("MediaPlayerPage", e, new System.Collections.Generic.Dictionary<string, string>() { { "MediaPlayerPage", e.Message } }, ActivityType.ERROR);
            }
        }
        /// <summary>
        /// A fade length of 0 hides the control grid and the close button at once. The assignment
        /// expression always returns false; the timer callback ignores the value.
        /// </summary>
        bool CollapsePlayerGrid()
        {
            try
            {
                GridMediaControl.FadeTo(0, 0, Easing.Linear);
                BtnClose.FadeTo(0, 0, Easing.Linear);
            }
            catch (Exception e)
            {
                var c = ((MediaPlayerPageViewModel)BindingContext).AzureService;
                c.SendError("MediaPlayerPage", e, new System.Collections.Generic.Dictionary<string, string>() { { "MediaPlayerPage", e.Message } }, ActivityType.ERROR);
            }
            return IsGridVisible = false;
        }
        /// <summary>
        /// Builds the star-sized columns of the rating grid. On iOS the nine widths total 96, so an
        /// 18-star column gets 18/96 of the width. On Android the collection is replaced first,
        /// because OnSizeAllocated calls this again on every size change. Landscape gives nine
        /// columns totalling 100, so a 1000-wide grid gives 170 to each 17-star column. Portrait
        /// gives seven columns totalling 69.
        /// </summary>
        private void SetMediaPlayerPageGridLayout()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                // The iOS branch adds to the existing collection without clearing it, so it relies
                // on running only once, from the constructor.
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            }
            else
            {
                GridRatingControls.ColumnDefinitions = new ColumnDefinitionCollection();
                if (App.IsLandscape)
                {
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                }
                else
                {
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                    GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                }
            }
        }
        /// <summary>
        /// Gives the top-controls grid three columns split 4/60/36. Its rows are 10/40/50 on iOS
        /// and 5/45/50 elsewhere.
        /// </summary>
        void SetGridTopControlsLayout()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                GridTopControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                GridTopControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
                GridTopControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(36, GridUnitType.Star) });
                GridTopControls.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                GridTopControls.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Star) });
                GridTopControls.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50, GridUnitType.Star) });
            }
            else
            {
                GridTopControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                GridTopControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
                GridTopControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(36, GridUnitType.Star) });
                GridTopControls.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
                GridTopControls.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45, GridUnitType.Star) });
                GridTopControls.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50, GridUnitType.Star) });
            }

        }
        /// <summary>
        /// The overlay grid has four rows and two columns split 80/20. iOS uses 30/10/25/35 row
        /// weights and other platforms use 28/10/27/35.
        /// </summary>
        void SetOverlayGridLayout()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35, GridUnitType.Star) });
                OverlayGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
                OverlayGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            }
            else
            {
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(28, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(27, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35, GridUnitType.Star) });
                OverlayGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
                OverlayGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            }
        }
        /// <summary>
        /// Passing zero sizes with isVisible false collapses the panel so it takes no layout space;
        /// screen dimensions with true make it cover the page.
        /// </summary>
        private void ShowWifiAuthMobilePage(int height, int width, bool isVisible)
        {
            WifiAuthMobilePage.HeightRequest = height;
            WifiAuthMobilePage.WidthRequest = width;
            WifiAuthMobilePage.IsVisible = isVisible;
        }
        private void ShowSubscriptionMobilePage(int height, int width, bool isVisible)
        {
            SubscriptionMobilePage.HeightRequest = height;
            SubscriptionMobilePage.WidthRequest = width;
            SubscriptionMobilePage.IsVisible = isVisible;
        }
        /// <summary>
        /// Runs on every size change, including rotation. It sends a seek-refresh message, then
        /// chooses the landscape or portrait layout from the allocated width and height. When width
        /// equals height, neither branch runs and the previous layout stays.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            MessagingCenter.Send<MediaPlayerMobilePage>(this, "SetSeekValueOnOrientationChange");
            if (Device.RuntimePlatform == Device.Android)
            {
                RoundedBoxViewControl.CornerRadius = 30;
            }
            else if(Device.RuntimePlatform == Device.iOS)
            {
                RoundedBoxViewControl.CornerRadius = 15;
            }
            // Landscape: the player fills the page, the content grid collapses, and the episode
            // title and description overlay are shown. App.IsLandscape is updated so later layout
            // code sees the current orientation.
            if (width > height)
            {
                Grid.SetRow(GridRatingControls, 1);
                Grid.SetRowSpan(GridRatingControls, 2);
                App.IsLandscape = true;
                GridRatingControls.Margin = new Thickness(0, 0, 0, 0);
                RatingTitle.Margin = new Thickness(0, 0, 0, 0);
                this.PlayerGrid.HeightRequest = height;
                this.PlayerGrid.WidthRequest = width;
                ContentGrid.HeightRequest = 0;
                ContentGrid.IsVisible = false;
                TxtEpisodeDescriptionControl.IsVisible = true;
                TxtEpisodeTitle.IsVisible = true;
                GridTxtEpisodeTitle.IsVisible = true;
                RoundedBoxViewControl.IsVisible = true;
                if(Device.RuntimePlatform.Equals("iOS"))
                {
                    RoundedBoxViewControl.Margin = new Thickness(0, 0, 0, 0);
                    GridTxtEpisodeTitle.Margin = new Thickness(0, 0, 0, 0);
                    BtnClose.Margin = new Thickness(0, -10, -20, 0);
                }
            }
            else if (width < height)
            {
                Grid.SetRow(GridRatingControls, 0);
                Grid.SetRowSpan(GridRatingControls, 3);
                App.IsLandscape = false;
                // A screen height of exactly 480 gets 3-unit vertical margins instead of 6 on the
                // rating grid.
                if (App.ScreenHeight.Equals(480))
                {
                    GridRatingControls.Margin = new Thickness(0, 3, 0, 3);
                }
                else
                {
                    GridRatingControls.Margin = new Thickness(0, 6, 0, 6);
                }
                RatingTitle.Margin = new Thickness(0, 10, 0, 0);
                this.PlayerGrid.HeightRequest = height / 2.103;
                this.PlayerGrid.WidthRequest = width;
                ContentGrid.IsVisible = true;
                ContentGrid.HeightRequest = height / 1.535;
                ContentGrid.WidthRequest = width;
                TxtEpisodeDescriptionControl.IsVisible = false;
                TxtEpisodeTitle.IsVisible = false;
                GridTxtEpisodeTitle.IsVisible = false;
                RoundedBoxViewControl.IsVisible = false;
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    RoundedBoxViewControl.Margin = new Thickness(0, 10, 0, -15);
                    GridTxtEpisodeTitle.Margin = new Thickness(0, 10, 0, -15);
                    BtnClose.Margin = new Thickness(0, 10, 0, -10);
                }
            }
            if (Device.RuntimePlatform == Device.Android)
            {
                //Desctroy Android Grid Controls so as to recreate new one.
                SetMediaPlayerPageGridLayout();
            }
        }

        /// <summary>
        /// A slider drag counts as user activity. It restarts the hide countdown and logs a seek
        /// event.
        /// </summary>
        void MediaSliderControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SliderDragValue")
            {
                StopTimerForAnimation();
                StartTimerForAnimation();
                _viewModel.LogToAzure("Content Seek");
            }
        }

        /// <summary>
        /// Returns early once CloseTapped or OnBackButtonPressed have set MediaControl to null, so
        /// events raised during teardown are ignored.
        /// </summary>
        void MediaControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (MediaControl == null)
            {
                return;
            }
            // A seek-value change marks the view model as no longer running. StartAt is recorded
            // only on the first such change after construction, because later changes find it no
            // longer equal to MinValue.
            if (e.PropertyName.Equals(Constants.MediaCurrentSeekValue))
            {
                _viewModel.IsRunning = false;
                if (StartAt.Equals(DateTime.MinValue))
                {
                    StartAt = DateTime.Now;
                }
            }
            if (e.PropertyName.Equals(Constants.MediaEnded))
            {
                // At the end of the media, the controls stay visible and the hide timer is
                // stopped. The suggestion timer then starts on the fresh source created by
                // StopTimerForAnimation.
                if (MediaControl.MediaEnded)
                {
                    GridMediaControl.FadeTo(2, 0, Easing.Linear);
                    this.BtnClose.FadeTo(2, 0, Easing.Linear);
                    StopTimerForAnimation();
                    this.IsMediaEnded = true;
                    if(_viewModel.nextEpisode != null)
                    {
                        StartTimerSuggestEpisodePlay();
                    }
                    
                }
            }
        }

        /// <summary>
        /// Reacts only when IsFreeContent changes to false. The overlay then expands to the full
        /// screen and resets its control visibility.
        /// </summary>
        void SubscriptionMobilePage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsFreeContent"))
            {
                if (this.SubscriptionMobilePage.IsFreeContent == false)
                {
                    //Showing subscription page on screen
                    SubscriptionMobilePage.HeightRequest = App.ScreenHeight;
                    SubscriptionMobilePage.WidthRequest = App.ScreenWidth;
                    SubscriptionMobilePage.IsVisible = true;
                    this._viewModel.FreeContent = true;
                    this.SubscriptionMobilePage.InitializeControlVisibility();
                }
            }
        }

        /// <summary>
        /// Uses the same shared source as the hide timer. About five seconds after it starts,
        /// PlaySuggestionVideo runs and calls StopTimerForAnimation, which cancels the source this
        /// timer captured, so at the next tick it returns false and stops.
        /// </summary>
        void StartTimerSuggestEpisodePlay()
        {
            try
            {
                var cts = cancellation;
                Device.StartTimer(new TimeSpan(0, 0, 5), () =>
                {
                    if (cts.IsCancellationRequested)
                    {
                        return false;
                    }
                    else
                    {
                        PlaySuggestionVideo();
                        return true;
                    }
                });
            }
            catch (Exception e)
            {
                var c = ((MediaPlayerPageViewModel)BindingContext).AzureService;
                c.SendError("MediaPlayerPage", e, new System.Collections.Generic.Dictionary<string, string>() { { "MediaPlayerPage", e.Message } }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// Shows the controls, asks the view model to play the episode with NextEpisodeID, hides
        /// the next-episode prompt, and restarts the hide countdown on a new source. The restart
        /// also ends the suggestion timer.
        /// </summary>
        void PlaySuggestionVideo()
        {
            var nextEpisodeId = _viewModel.NextEpisodeID;
            GridMediaControl.FadeTo(2, 0, Easing.Linear);
            this.BtnClose.FadeTo(2, 0, Easing.Linear);
            this._viewModel.NextMediaPlay(nextEpisodeId);
            _viewModel.IsNextEpisodeVisible = false;
            this.StopTimerForAnimation();
            this.StartTimerForAnimation();
        }

        /// <summary>
        /// A tap on the close button closes the player only while the button is visible. The view
        /// model's CancelCommand handles leaving. When the button is faded out, the tap only
        /// reveals the controls and restarts the countdown.
        /// </summary>
        void CloseTapped(object sender, System.EventArgs e)
        {
            if (this.BtnClose.Opacity > 0)
            {
                MessagingCenter.Send<MediaPlayerMobilePage>(this, "AllowLandscapeModeFalse");
                _viewModel.CancelCommand.Execute();
                // Clearing the reference makes MediaControl_PropertyChanged ignore any later
                // events from the control.
                MediaControl = null;
            }
            else
            {
                this.IsMediaEnded = false;
                GridMediaControl.FadeTo(2, 0, Easing.Linear);
                this.BtnClose.FadeTo(2, 0, Easing.Linear);
                this.StopTimerForAnimation();
                this.StartTimerForAnimation();
            }
        }
        /// <summary>
        /// Seek and pause taps act only while the control grid is visible. A tap on faded controls
        /// is ignored.
        /// </summary>
        void BackwardSeekTapped(object sender, System.EventArgs e)
        {
            if (this.GridMediaControl.Opacity > 0)
            {
                this.StopTimerForAnimation();
                this.StartTimerForAnimation();
                _viewModel.BackwardSeek();
            }
        }
        /// <summary>
        /// When playback has ended and a next episode exists, the current source is cancelled
        /// directly, which stops the pending suggestion timer, and the next episode starts at once.
        /// Otherwise playback resumes through the view model.
        /// </summary>
        void PlayTapped(object sender, System.EventArgs e)
        {
            if (!IsMediaEnded || _viewModel.nextEpisode == null)
            {
                _viewModel.Play();
            }
            else
            {
                this.cancellation.Cancel();
                this.PlaySuggestionVideo();
            }
            this.IsMediaEnded = false;
            this.StartTimerForAnimation();
            this.StartAt = DateTime.Now;
        }
        /// <summary>
        /// Pausing stops the hide countdown without starting a new one, so the controls stay on
        /// screen while paused.
        /// </summary>
        void PauseTapped(object sender, System.EventArgs e)
        {
            if (GridMediaControl.Opacity > 0)
            {
                _viewModel.IsRunning = false;
                _viewModel.Pause();
                this.StopTimerForAnimation();
                this.IsGridVisible = true;
            }
        }
        void ForwardSeekTapped(object sender, System.EventArgs e)
        {
            if (this.GridMediaControl.Opacity > 0)
            {
                _viewModel.ForwardSeek();
                this.StopTimerForAnimation();
                this.StartTimerForAnimation();
            }
        }
        /// <summary>
        /// Reveals the controls and restarts the countdown, but only when they have been hidden. It
        /// does not set IsGridVisible back to true.
        /// </summary>
        void ScreenTapped(object sender, System.EventArgs e)
        {
            if (!this.IsGridVisible)
            {
                this.IsMediaEnded = false;
                this.GridMediaControl.FadeTo(2, 0, Easing.Linear);
                this.BtnClose.FadeTo(2, 0, Easing.Linear);
                this.StopTimerForAnimation();
                this.StartTimerForAnimation();
         
            }
        }
        /// <summary>
        /// Parameterless form bound as MediaControl.CommandTap in the constructor. It behaves the
        /// same as the event-handler form above.
        /// </summary>
        void ScreenTapped()
        {
            if (!this.IsGridVisible)
            {
                this.IsMediaEnded = false;
                this.GridMediaControl.FadeTo(2, 0, Easing.Linear);
                this.BtnClose.FadeTo(2, 0, Easing.Linear);
                this.StopTimerForAnimation();
                this.StartTimerForAnimation();

            }
        }
        /// <summary>
        /// Returning true stops the default back navigation, so the view model's CancelCommand
        /// takes over. The seek position is read into the view model before MediaControl is
        /// cleared, because the read needs the control.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<MediaPlayerMobilePage>(this, "AllowLandscapeModeFalse");
            _viewModel.CurrentSeekPosition = MediaControl.MediaCurrentSeekValue;
            _viewModel.CancelCommand.Execute();
            MediaControl = null;
            return true;
        }
        /// <summary>
        /// Both platforms send AllowLandscapeModeTrue. On iOS the page also subscribes to
        /// AllButUpsideDown and mirrors the device orientation into IsLandscapeModeOn through the
        /// IDeviceOrientation dependency service. On Android the page pauses playback on appearing
        /// and shows the controls.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Device.RuntimePlatform == Device.iOS)
            {
                MessagingCenter.Send<MediaPlayerMobilePage>(this, "AllowLandscapeModeTrue");
                MessagingCenter.Subscribe<Object>(this, "AllButUpsideDown", (sender) =>
                {
                    if (DependencyService.Get<IDeviceOrientation>().GetOrientation().Equals(DeviceOrientations.Landscape))
                    {
                        _viewModel.IsLandscapeModeOn = true;
                    }
                    else
                    {
                        _viewModel.IsLandscapeModeOn = false;
                    }
                });
            }
            else if(Device.RuntimePlatform == Device.Android)
            {
                MessagingCenter.Send<MediaPlayerMobilePage>(this, "AllowLandscapeModeTrue");
                _viewModel.IsRunning = false;
                _viewModel.Pause();
                this.StopTimerForAnimation();
                this.StartTimerForAnimation();
                this.IsGridVisible = true;
            }
            // On iOS the hide countdown restarts and the view model's Subscribe runs after the
            // orientation subscription has been registered.
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.StopTimerForAnimation();
                this.StartTimerForAnimation();
                this._viewModel.Subscribe();
            }
        }
        /// <summary>
        /// Cancelling the shared source stops any running hide or suggestion timer at its next
        /// tick, so they don't keep changing the page after it leaves the screen.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            this.StopTimerForAnimation();
        }
    }
}
