/*
 * Runs a full-screen video player page: it wires the player, seek slider, subscription overlay and
 * Wi-Fi overlay to a view model taken from the binding context, and hides the on-screen controls
 * after five seconds without interaction. Every repeating timer captures one shared
 * CancellationTokenSource. Stopping swaps in a fresh source and cancels the old one, so each timer
 * started before the stop quits on its next tick, while timers started after it keep running. When
 * the media ends, the page chains two five-second timers: the first reveals the next-episode
 * suggestion and the second plays it. StartAt, EndAt and TotalAt add up the time from each start
 * of playback to the next pause, end or reappearance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvriNia.Controls;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Image = Xamarin.Forms.Image;


namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MediaPlayerPage : ContentPage
    {
        public MediaPlayerPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // Expects BindingContext to already hold a MediaPlayerPageViewModel once
            // InitializeComponent has run, since IsRunning is set on it further down.
            _viewModel = (ViewModels.MediaPlayerPageViewModel)BindingContext;

            // Each layout builder appends rows and columns, so it must run once only; a second
            // call would add duplicate definitions.
            SetMediaPlayerPageGridLayout();
            SetNextEpisodeTextGridLayout();
            SetOverlayGridLayout();

            // The source must exist before the first timer starts, because StartTimerForAnimation
            // captures it; the first collapse fires five seconds after construction.
            cancellation = new CancellationTokenSource();
            StartTimerForAnimation();

            MediaControl.PropertyChanged += MediaControl_PropertyChanged;
            MediaSliderControl.PropertyChanged += MediaSliderControl_PropertyChanged;

            IsMediaEnded = false;
            IsGridVisible = true;

            // The subscription overlay starts collapsed to zero size and hidden;
            // SubscriptionPage_PropertyChanged expands it when the content turns out not to be
            // free.
            SubscriptionPage.HeightRequest = 0;
            SubscriptionPage.WidthRequest = 0;
            SubscriptionPage.IsVisible = false;
            
            SubscriptionPage.PropertyChanged += SubscriptionPage_PropertyChanged;
			// When the subscription overlay raises its Wi-Fi event, the Wi-Fi page takes this
			// page's current Height and Width and the subscription overlay collapses to zero size.
			SubscriptionPage.ShowWifiEvent += (s , e) =>
			{
                ShowWifiAuthPage(Height, Width, true);
                ShowSubscriptionPage(0, 0, false);	
                isWifiAuthShown = true;
			};
            // The Wi-Fi overlay starts hidden with zero size.
            ShowWifiAuthPage(0, 0, false);

            // DateTime.MinValue marks that playback has not started; the first seek-value change
            // from the player replaces it, and OnAppearing skips Calculate while it is still set.
            StartAt = DateTime.MinValue;
            // Stays true until the player reports its first seek position.
            _viewModel.IsRunning = true;
            SetControls();

        }

        /// <summary>
        /// Set true in the constructor, on pause and on Android reappearance, and false by each
        /// collapse. Revealing the controls does not set it back to true, so after a collapse every
        /// screen tap shows the controls and restarts the hide timer.
        /// </summary>
        public bool IsGridVisible { get; set; }

        /// <summary>
        /// StartAt is the start of the interval being counted, EndAt is the moment of the last
        /// Calculate, and TotalAt is the running sum.
        /// </summary>
        public DateTime StartAt { get; private set; }
        public DateTime EndAt { get; private set; }
        public TimeSpan TotalAt { get; private set; }

        /// <summary>
        /// Android keeps the slider's default track height and only sizes the button; every other
        /// platform also sets the track height to 10.
        /// </summary>
        private void SetControls()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                MediaSliderControl.SliderButtonHeight = 30;
                MediaSliderControl.SliderButtonWidth = 80;
            }
            else
            {
                MediaSliderControl.SliderHeight = 10;
                MediaSliderControl.SliderButtonHeight = 35;
                MediaSliderControl.SliderButtonWidth = 80;
            }

            RatingTitle.FontSize = FontSizeProvider.SetLargeFont();
        }

        /// <summary>
        /// A slider drag counts as interaction. Restarting the timer gives the controls a fresh
        /// five seconds before they collapse, and each drag is logged as a seek.
        /// </summary>
        private void MediaSliderControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SliderDragValue")
            {
                StopTimerForAnimation();
                StartTimerForAnimation();
                _viewModel.LogToAzure("Content Seek");
            }
        }

        private void MediaControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // _viewModel is null after OnBackButtonPressed, so player events that arrive after
            // leaving the page are ignored.
            if (_viewModel == null)
            {
                return;
            }
            if (e.PropertyName.Equals(ViewModels.Constants.MediaCurrentSeekValue))
            {
                // Every position update clears IsRunning, but only the first one while StartAt is
                // still unset starts the time count; later updates leave StartAt alone.
                _viewModel.IsRunning = false;
                if (StartAt.Equals(DateTime.MinValue))
                {
                    StartAt = DateTime.Now;
                }
            }
            if (e.PropertyName.Equals(ViewModels.Constants.MediaEnded))
            {
                // On end, the controls appear at once and the timers stop so the controls stay
                // visible, and the elapsed interval is added to TotalAt. If a next episode exists
                // and its panel is already visible, the five-second play timer starts directly;
                // otherwise the suggestion is shown first, after five seconds.
                if (MediaControl.MediaEnded)
                {
                    GridMediaControl.FadeTo(2, 0, Easing.Linear);
                    BtnClose.FadeTo(2, 0, Easing.Linear);
                    this.StopTimerForAnimation();
                    IsMediaEnded = true;
                    Calculate();
                    if (_viewModel.nextEpisode != null)
                    {
                        if (_viewModel.IsNextEpisodeVisible)
                        {
                            StartTimerSuggestionVideoPlay();
                        }
                        else
                        {
                            this.StartTimerSuggestEpisode();
                        }
                    }
                }
            }
        }

        private void SubscriptionPage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
			// Only IsFreeContent is handled, and only its change to false expands the overlay to
			// App.ScreenHeight by App.ScreenWidth and sets the view model's FreeContent to true. A
			// change to true leaves the overlay as it is.
			if (e.PropertyName.Equals("IsFreeContent"))
			{
				if (!SubscriptionPage.IsFreeContent)
				{
					SubscriptionPage.HeightRequest = App.ScreenHeight;
					SubscriptionPage.WidthRequest = App.ScreenWidth;
					SubscriptionPage.IsVisible = true;
					_viewModel.FreeContent = true;

					SubscriptionPage.InitializeControlVisibility();
				}
			}
        }

        /// <summary>
        /// Zero height, zero width and hidden collapse the overlay, while the page size and visible
        /// expand it; the Wi-Fi handler pairs this with ShowSubscriptionPage to swap one overlay
        /// for the other.
        /// </summary>
        private void ShowWifiAuthPage(double height, double width, bool isVisible)
        {
            WifiAuthPage.HeightRequest = height;
            WifiAuthPage.WidthRequest = width;
            WifiAuthPage.IsVisible = isVisible;
        }

        private void ShowSubscriptionPage(double height, double width, bool isVisible)
        {
            SubscriptionPage.HeightRequest = height;
            SubscriptionPage.WidthRequest = width;
            SubscriptionPage.IsVisible = isVisible;
        }

        /// <summary>
        /// Every five seconds, until the captured source is cancelled, shows the next-episode
        /// suggestion; returning true keeps the timer repeating. The try covers only the
        /// scheduling, since the callback runs later outside it.
        /// </summary>
        private void StartTimerSuggestEpisode()
        {
            try
            {
                // The local pins this timer to the source that is current now. A later stop
                // replaces the field, but this timer still checks the old, cancelled source and
                // ends.
                var localCancellation = this.cancellation;
                Device.StartTimer(new TimeSpan(0, 0, 5), () =>
                {
                    if (localCancellation.IsCancellationRequested)
                    {
                        return false;
                    }

                    OpenSuggestionVideo();
                    return true;
                });
            }
            catch (Exception ex)
            {
                _viewModel.AzureService.SendError("MediaPlayerPage", ex, new Dictionary<string, string> {
                  { "MediaPlayerPage", ex.Message }
                }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// Makes the next-episode grid and panel visible, sets rating to the BadRating constant,
        /// lets the view model update suggested-content visibility, then starts the five-second
        /// play timer.
        /// </summary>
        private void OpenSuggestionVideo()
        {
            _viewModel.GridNextEpisodeVisibility = true;
            _viewModel.IsNextEpisodeVisible = true;
            _viewModel.rating = ViewModels.Constants.BadRating;
            _viewModel.HanldeNextSuggestedContentVisibility();
            StartTimerSuggestionVideoPlay();
        }

        /// <summary>
        /// Also used directly when the next-episode panel is already visible at the end of the
        /// media. After five seconds it plays the next episode, and the stop inside
        /// PlaySuggestionVideo cancels this timer's source, so the timer does not fire again.
        /// </summary>
        private void StartTimerSuggestionVideoPlay()
        {
            try
            {
                var localCancellation = this.cancellation;
                Device.StartTimer(new TimeSpan(0, 0, 5), () =>
                {
                    if (localCancellation.IsCancellationRequested)
                    {
                        return false;
                    }

                    PlaySuggestionVideo();
                    return true;
                });
            }
            catch (Exception ex)
            {
                _viewModel.AzureService.SendError("MediaPlayerPage", ex, new Dictionary<string, string> {
                  { "MediaPlayerPage", ex.Message }
                }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// Shows the controls, starts the next episode and resets StartAt so the next Calculate
        /// counts from here. Stopping cancels every timer on the old source, including the
        /// suggestion timers that led here, and then a fresh collapse timer starts.
        /// </summary>
        private void PlaySuggestionVideo()
        {
            var id = _viewModel.NextEpisodeID;
            GridMediaControl.FadeTo(2, 0, Easing.Linear);
            BtnClose.FadeTo(2, 0, Easing.Linear);
            _viewModel.NextMediaPlay(id);
            StartAt = DateTime.Now;
            _viewModel.IsNextEpisodeVisible = false;
            StopTimerForAnimation();
            StartTimerForAnimation();
        }

        /// <summary>
        /// Does the same as StopTimerForAnimation: it cancels the one shared source, so it stops
        /// the collapse timer as well as the suggestion timers.
        /// </summary>
        private void StopTimerSuggestEpisode()
        {
            try
            {
                // Interlocked.Exchange stores a new source and returns the old one in a single
                // step. Cancelling the returned source stops every timer that captured it, while
                // timers started afterwards use the new source.
                Interlocked.Exchange(ref this.cancellation, new CancellationTokenSource()).Cancel();
            }
            catch (Exception ex)
            {
                _viewModel.AzureService.SendError("MediaPlayerPage", ex, new Dictionary<string, string> {
                  { "MediaPlayerPage", ex.Message }
                }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// Every five seconds, until its source is cancelled, hides the controls. Callers stop
        /// first so that the restart counts a full five seconds from the tap; an older timer left
        /// running could otherwise hide the controls sooner.
        /// </summary>
        private void StartTimerForAnimation()
        {
            try
            {
                var localCancellation = this.cancellation;
                Device.StartTimer(new TimeSpan(0, 0, 5), () =>
                {
                    if (localCancellation.IsCancellationRequested)
                    {
                        return false;
                    }

                    CollapsePlayerGrid();
                    return true;

                });
            }
            catch (Exception ex)
            {
                _viewModel.AzureService.SendError("MediaPlayerPage", ex, new Dictionary<string, string> {
                  { "MediaPlayerPage", ex.Message },
                  { "StackTrace", ex.StackTrace }
                }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// Public, so other code can halt all of the page's timers; a failure is sent through
        /// SendReport with only its message.
        /// </summary>
        public void StopTimerForAnimation()
        {
            try
            {
                Interlocked.Exchange(ref this.cancellation, new CancellationTokenSource()).Cancel();
            }
            catch (Exception ex)
            {
                _viewModel.AzureService.SendReport("MediaPlayerPage", new Dictionary<string, string> {
                  { "MediaPlayerPage", ex.Message }
                }, ActivityType.ERROR);
            }
        }

        private void BackwardSeekTapped(object sender, EventArgs e)
        {
            // Taps on hidden controls (opacity 0) are ignored; ScreenTapped reveals the controls
            // first.
            if (GridMediaControl.Opacity > 0)
            {
                StopTimerForAnimation();
                StartTimerForAnimation();
                _viewModel.BackwardSeek();
            }
        }

        void PlayTapped(object sender, EventArgs e)
        {
            if (MediaControl.MediaEnded && (_viewModel.nextEpisode != null))
            {
                StopTimerForAnimation();
                StartTimerForAnimation();
            }

            // Resumes through the view model unless the media has ended and a next episode exists.
            // In that case the current source is cancelled directly and the suggested episode
            // plays; PlaySuggestionVideo's stop then swaps in a fresh source, so the timers
            // started after it run.
            if (!IsMediaEnded || _viewModel.nextEpisode == null)
            {
                _viewModel.Play();
            }
            else
            {
                cancellation.Cancel();
                PlaySuggestionVideo();
            }
            // In both cases the ended flag clears, the collapse timer starts, and StartAt moves to
            // now so the next Calculate counts from this tap.
            IsMediaEnded = false;
            StartTimerForAnimation();
            StartAt = DateTime.Now;
        }

        private void PauseTapped(object sender, EventArgs e)
        {
            // Pausing stops the timers so the controls stay on screen, marks the grid visible, and
            // adds the interval played since StartAt.
            if (GridMediaControl.Opacity > 0)
            {
                _viewModel.Pause();
                StopTimerForAnimation();
                IsGridVisible = true;
                Calculate();
            }
        }

        private void CloseTapped(object sender, EventArgs e)
        {
            // A visible close button leaves through CancelCommand. While the controls are hidden,
            // the first tap only reveals them and restarts the hide timer, so a second tap is
            // needed to close.
            if (BtnClose.Opacity > 0)
            {
                _viewModel.CancelCommand.Execute();
            }
            else
            {
                IsMediaEnded = false;
                GridMediaControl.FadeTo(2, 0, Easing.Linear);
                BtnClose.FadeTo(2, 0, Easing.Linear);
                StopTimerForAnimation();
                StartTimerForAnimation();
            }
        }

        /// <summary>
        /// Example: StartAt at 10:00:00 and a call at 10:05:30 set EndAt to 10:05:30 and add 5 min
        /// 30 s to TotalAt. StartAt is not changed here, so a second call without a new start
        /// counts again from the same StartAt.
        /// </summary>
        private void Calculate()
        {
            EndAt = DateTime.Now;
            var timeSpan = EndAt - StartAt;
            TotalAt = timeSpan + TotalAt;
        }

		private void ForwardSeekTapped(object sender, EventArgs e)
		{
			// Gated on visible controls like the other buttons; the seek resets the five-second
			// hide countdown.
			if (GridMediaControl.Opacity > 0)
			{
				_viewModel.ForwardSeek();
				StopTimerForAnimation();
				StartTimerForAnimation();
			}
		}

		private void NextMediaPlayTapped(object sender, EventArgs e)
		{
            // Stopping first cancels any pending suggestion timers along with the collapse timer.
            StopTimerForAnimation();
			// Expects the sender to be an Image whose first gesture recognizer is a
			// TapGestureRecognizer. Convert.ToInt32 turns a null parameter into 0, so both a
			// missing parameter and 0 fall back to NextEpisodeID.
			var id = Convert.ToInt32((((Image)sender).GestureRecognizers.FirstOrDefault()
			                                   as TapGestureRecognizer).CommandParameter);

			if (id == 0)
			{
				id = Convert.ToInt32(_viewModel.NextEpisodeID);
			}
			_viewModel.NextMediaPlay(id);
			StartAt = DateTime.Now;
			IsMediaEnded = false;
			StartTimerForAnimation();
		}

		private bool CollapsePlayerGrid()
		{
            try
            {
                // Zero-length fades hide the controls at once; the Opacity > 0 checks in the tap
                // handlers then treat the controls as hidden.
                GridMediaControl.FadeTo(0, 0, Easing.Linear);
                BtnClose.FadeTo(0, 0, Easing.Linear);
            }
            catch (Exception ex)
            {
                _viewModel.AzureService.SendError("MediaPlayerPage", ex, new Dictionary<string, string> {
                  { "MediaPlayerPage", ex.Message },
                  { "StackTrace", ex.StackTrace }
                }, ActivityType.ERROR);
            }
			// Returns the assigned false; the timer callback ignores it and returns true to keep
			// repeating.
			return IsGridVisible = false;
		}

        private void ScreenTapped(object sender, EventArgs e)
        {
            // Acts only after a collapse: it clears the ended flag, shows the controls at once and
            // gives them a fresh five seconds.
            if (!IsGridVisible)
            {
                IsMediaEnded = false;
                GridMediaControl.FadeTo(2, 0, Easing.Linear);
                BtnClose.FadeTo(2, 0, Easing.Linear);
                StopTimerForAnimation();
                StartTimerForAnimation();
            }
        }

        /// <summary>
        /// Set in the constructor and again in OnAppearing, and set to null by OnBackButtonPressed.
        /// </summary>
        public EvriNia.ViewModels.MediaPlayerPageViewModel _viewModel;

        /// <summary>
        /// The single source shared by every timer on the page; it is replaced on each stop, never
        /// reused after cancellation.
        /// </summary>
        CancellationTokenSource cancellation;
        /// <summary>
        /// True from the end of the media until a play, close, screen or next-episode tap. It
        /// decides whether PlayTapped resumes or plays the suggestion.
        /// </summary>
        private bool IsMediaEnded;

        /// <summary>
        /// Star sizes are proportional. The iOS rating columns add up to 96, so each 18 column gets
        /// 18/96 = 18.75% of the width, and iOS also splits rows 97:3. Elsewhere the control
        /// columns add up to 100, and the title uses gaps 4 wide and a 27 column instead of
        /// matching the controls.
        /// </summary>
        void SetMediaPlayerPageGridLayout()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                GridRatingControls.RowDefinitions.Add(new RowDefinition { Height = new GridLength(97, GridUnitType.Star) });
                GridRatingControls.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3, GridUnitType.Star) });

                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            }
            else
            {
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) });
                GridRatingControls.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });


                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
                GridRatingTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
            }
        }

        /// <summary>
        /// iOS rows split 10:57:33 with columns 70:28:2; other platforms use rows 10:80:10, which
        /// center the middle row, and columns 70:26:4.
        /// </summary>
        void SetNextEpisodeTextGridLayout()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                GridNextEpisodeText.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                GridNextEpisodeText.RowDefinitions.Add(new RowDefinition { Height = new GridLength(57, GridUnitType.Star) });
                GridNextEpisodeText.RowDefinitions.Add(new RowDefinition { Height = new GridLength(33, GridUnitType.Star) });

                GridNextEpisodeText.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
                GridNextEpisodeText.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28, GridUnitType.Star) });
                GridNextEpisodeText.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            }
            else
            {
                GridNextEpisodeText.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                GridNextEpisodeText.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
                GridNextEpisodeText.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });

                GridNextEpisodeText.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
                GridNextEpisodeText.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(26, GridUnitType.Star) });
                GridNextEpisodeText.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
            }
        }

        /// <summary>
        /// The iOS rows add up to 99, so the first row gets 27/99, about 27.3%; other platforms add
        /// up to 100. Both use an 80:20 column split.
        /// </summary>
        void SetOverlayGridLayout()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(27, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(27, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Star) });

                OverlayGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
                OverlayGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            }
            else
            {
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                OverlayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Star) });

                OverlayGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
                OverlayGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Copies the player's position into the view model before cancelling, then drops the
            // reference. Returning true marks the back press as handled, so the default back
            // navigation does not run.
            _viewModel.CurrentSeekPosition = MediaControl.MediaCurrentSeekValue;
            _viewModel.CancelCommand.Execute();
            _viewModel = null;
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Leaving the page cancels the shared source, so no timer keeps firing while the page
            // is hidden.
            StopTimerForAnimation();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Re-reading BindingContext restores _viewModel after a back press has set it to null.
            _viewModel = (EvriNia.ViewModels.MediaPlayerPageViewModel)BindingContext;

            // iOS subscribes and restarts the hide timer without touching playback. Other
            // platforms pause, restart the timer, mark the grid visible and, once playback has
            // started, add the elapsed time.
            if (Device.RuntimePlatform == Device.iOS)
            {
                _viewModel.Subscribe();
                StopTimerForAnimation();
                StartTimerForAnimation();
            }
            else
            {
                _viewModel.Pause();
                StopTimerForAnimation();

                StartTimerForAnimation();

                IsGridVisible = true;

				if (!StartAt.Equals(DateTime.MinValue))
				{
					Calculate();
				}
            }

        }

        /// <summary>
        /// Static, so one value is shared by every instance of this page; it is set when the Wi-Fi
        /// overlay is shown.
        /// </summary>
        private static bool isWifiAuthShown;
    }
}
