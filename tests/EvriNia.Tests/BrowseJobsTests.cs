using System;
using System.Collections;
using System.Linq;
using AndroidStandIn;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// Browsing and playing: home tiles, a category, a series, the player,
    /// a game, the search and the sleep screen when the day's time is up.
    /// </summary>
    [Collection("app")]
    public class BrowseJobsTests
    {
        private readonly ContentApiFixture api;

        public BrowseJobsTests(ContentApiFixture api) => this.api = api;

        [Fact]
        public void HomeShowsTheServersTilesOnTheBackgroundOfTheHourAndATileOpensItsCategory()
        {
            using (var device = Identified("tablet", out _))
            {
                var home = device.Show();

                Assert.Equal(api.State.Seed.Home, Tiles(device));
                Assert.Contains(DateTime.Now.Hour >= 8 && DateTime.Now.Hour < 20 ? "/media/sfondo-giorno-orizzontale.jpg" : "/media/sfondo-notte-orizzontale.jpg", home);
                TapTile(device, 1);
                Assert.Contains("label: Cartoni animati", device.On("CategoryDetailPage"));
            }
        }

        [Fact]
        public void HomeTilesComeAPageAtATimeAsTheGridReachesItsEndAndAPaidTileAsksForTheSubscription()
        {
            using (var device = Identified("tablet", out _, d => d.SetStatic("EvriNia.ViewModels.Constants", "EvriNia", "PAGE_SIZE", 6)))
            {
                Assert.Equal(api.State.Seed.Home.Take(6), Tiles(device));

                // Scrolled to its end, the grid's scroll listener asks for the next page.
                device.Run("scroll " + device.Element("#Tap_upBTN").Number);
                Assert.Equal(api.State.Seed.Home, Tiles(device));
                device.Run("scroll " + device.Element("#Tap_upBTN").Number);
                Assert.Equal(api.State.Seed.Home, Tiles(device));

                TapTile(device, 1202);
                device.On("InAppSubscriptionPage");
            }
        }

        [Fact]
        public void ACategoryListsItsContentsAndAPaidOneAsksForTheSubscription()
        {
            using (var device = Identified("phone", out _))
            {
                TapTile(device, 4);
                Assert.Contains("label: Giochi", device.On("CategoryDetailMobilePage"));
                Assert.Equal(new[] { 1201, 1202 }, Tiles(device));

                TapTile(device, 1202);
                device.On("InAppSubscriptionMobilePage");
                device.TapOn("close.png");
                device.On("CategoryDetailMobilePage");
                TapTile(device, 1201);
                Assert.Contains("/pages/gioco-memoria", device.On("WebViewerPage"));

                // Back to the category, then by its back image to the home, whose tiles still open.
                device.Back();
                device.On("CategoryDetailMobilePage");
                device.TapOn("back.png");
                device.On("HomePrevMobilePage");
                TapTile(device, 1);
                Assert.Contains("label: Cartoni animati", device.On("CategoryDetailMobilePage"));
            }
        }

        [Fact]
        public void ASeriesShowsItsEpisodesAndWhatElseToWatchWhichNeedsTheSubscription()
        {
            using (var device = Identified("tablet", out _))
            {
                TapTile(device, 101);
                var series = device.On("ContentDetailPage");
                Assert.Contains("label: Lino il lupacchiotto", series);
                Assert.Contains("text: #EpisodeTextView Lino e il bosco nuovo", series);
                Assert.Contains("/media/lino-3.jpg", series);
                Assert.Contains("/media/stella-1.jpg", series);

                device.TapTagged("1011");
                device.On("InAppSubscriptionPage");
                device.TapOn("close.png");
                device.On("ContentDetailPage");
                device.TapTagged("1002");
                device.On("InAppSubscriptionPage");
                device.TapOn("close.png");
                device.On("ContentDetailPage");
                device.TapTagged("1001");
                device.On("MediaPlayerPage");
            }
        }

        [Fact]
        public void ASubscribedProfileOpensPaidEpisodesAndWhatElseToWatch()
        {
            using (var device = Subscribed("tablet", out _, out _))
            {
                TapTile(device, 101);
                device.On("ContentDetailPage");
                device.TapTagged("1011");
                device.On("MediaPlayerPage");
                Assert.Equal("Stella va sulla Luna", (string)device.PageModel.TxtEpisodeTitle);
                device.Back();
                device.On("ContentDetailPage");
                device.TapTagged("1002");
                var player = device.On("MediaPlayerPage");
                Assert.Equal("Lino impara a nuotare", (string)device.PageModel.TxtEpisodeTitle);
                Assert.DoesNotContain("[SubscriptionPage]", player);
            }
        }

        [Fact]
        public void AVideoResumesFromItsBookmarkAndItsRatingAndPlayTimeReachTheServer()
        {
            using (var device = Identified("tablet", out var account))
            {
                var profile = Choose(device, "tablet", account);
                TapTile(device, 1020);
                device.On("MediaPlayerPage");
                var player = device.PageModel;
                var usage = device.App._utilTracking;

                // What 004's SecurePlayerRenderer and MediaSliderControlRenderer do while a video
                // plays: the play time starts, the length is known, and at the close the position
                // (42 s) is the bookmark.
                usage.InitializeStartTime();
                player.TotalMediaLenght = 180;
                device.Wait(2);
                device.TapOn("PauseButton.png");
                device.TapOn("goodon.png");
                player.CurrentSeekPosition = 42000;
                var sent = player.SendBookmark();
                device.Settle();
                Assert.True((bool)sent.IsCompletedSuccessfully && (bool)sent.Result);
                device.TapOn("close.png");
                device.On("HomePrevPage");

                Assert.Equal(42000, (int)api.State.GetBookmark(account, 1020, profile)["bookmark"]);
                Assert.Equal(EvriNia.ViewModels.Constants.GoodRating, api.State.RatingOf(account, profile, 1020));
                Assert.True(Played(account, profile, "video") >= 2);

                TapTile(device, 1020);
                device.On("MediaPlayerPage");
                Assert.Equal(42000, (int)device.PageModel.BookmarkValue);
            }
        }

        [Fact]
        public void ABookmarkNearTheStartOrTheEndIsSentAsZeroAndAPaidNextEpisodeAsksForTheSubscription()
        {
            using (var device = Identified("tablet", out var account))
            {
                var profile = Choose(device, "tablet", account);
                TapTile(device, 101);
                device.On("ContentDetailPage");
                device.TapTagged("1001");
                device.On("MediaPlayerPage");

                // The renderer's bookmark at the close of a 3-minute video: positions in ms, kept
                // only from 10 s to 30 s before the end.
                var player = device.PageModel;
                player.TotalMediaLenght = 180;
                foreach (var (position, kept) in new[] { (9000, 0), (60000, 60000), (151000, 0) })
                {
                    player.CurrentSeekPosition = position;
                    _ = player.SendBookmark();
                    device.Settle();
                    Assert.Equal(kept, (int)api.State.GetBookmark(account, 1001, profile)["bookmark"]);
                }

                // Rated, the tablet player offers the next episode (the series' paid second one).
                device.TapOn("PauseButton.png");
                device.TapOn("goodon.png");
                device.TapOn("NextVideoPlayButton.png");
                var shown = device.Show();
                Assert.Contains("label: Lino impara a nuotare", shown);
                Assert.Contains("[SubscriptionPage]", shown);
            }
        }

        [Fact]
        public void AGameOpensInTheWebViewerAndItsPlayTimeIsPostedWhenTheAppSleepsAndWhenItIsLeft()
        {
            using (var device = Identified("phone", out var account))
            {
                var profile = Choose(device, "phone", account);
                TapTile(device, 1201);
                Assert.Contains("web page: " + api.Server.Urls.First() + "/pages/gioco-memoria", device.On("WebViewerPage"));

                device.Wait(2);
                device.Pause();
                device.Settle();
                Assert.InRange(Played(account, profile, "giochi"), 2, 3);
                // The time in the background is not play time.
                device.Wait(5);
                device.Resume();
                device.Wait(1);
                device.Back();
                device.On("HomePrevMobilePage");
                Assert.InRange(Played(account, profile, "giochi"), 3, 6);
            }
        }

        [Fact]
        public void SearchShowsWhatWasWatchedThenTheResultsWhichOpenInThePlayer()
        {
            using (var device = Subscribed("phone", out var account, out var profile))
            {
                // Listened to earlier (the server's history of the profile).
                api.State.Track(account, 1101, profile, 30);
                device.TapOn("search.png");
                var search = device.On("SearchMobilePage");
                Assert.Contains("label: ULTIMI VISTI", search);
                Assert.Contains("/media/luna.jpg", search);

                // The words the server suggests for what is typed, once the field has the focus.
                device.TypeInto("Cerca", "li");
                search = device.TypeInto("Cerca", "lino");
                Assert.Contains("label: Risultati", search);
                Assert.Equal(new[] { "lino-1", "lino-3", "lino-2" }, device.Elements.Where(e => e.Words.Contains("/media/lino-")).Select(e => e.Words.Split("/media/")[1].Split('.')[0]));
                Assert.Contains("item: Lino  (tap)", search);
                device.TapOn("/media/lino-1.jpg");
                device.On("MediaPlayerMobilePage");
                Assert.Equal("Lino e il bosco nuovo", (string)device.PageModel.TxtEpisodeTitle);
            }
        }

        [Fact]
        public void SearchWantsThreeLettersSaysWhenNothingIsFoundAndBringsMoreResultsAPageAtATime()
        {
            using (var device = Subscribed("tablet", out _, out _))
            {
                device.TapOn("search.png");
                device.On("SearchPage");
                Assert.Contains("label: Inserisci almeno 3 caratteri", device.TypeInto("Cerca", "li"));
                Assert.Contains("label: Nessun contenuto trovato", device.TypeInto("Cerca", "zebra"));

                device.SetStatic("EvriNia.ViewModels.Constants", "EvriNia", "PAGE_SIZE", 2);
                device.TypeInto("Cerca", "lino");
                // A character the search refuses, typed over the last letter, is taken back.
                Assert.Contains("entry: \"lino\"", device.TypeInto("Cerca", "lin*"));
                Assert.Equal(new[] { "1001", "1003" }, Tagged(device, "#btn"));
                device.Run("scroll " + device.Element("#btnUpImageTile").Number);
                Assert.Equal(new[] { "1001", "1003", "1002" }, Tagged(device, "#btn"));
                // The next search pages again from its own first page.
                device.TypeInto("Cerca", "Lino");
                device.Run("scroll " + device.Element("#btnUpImageTile").Number);
                Assert.Equal(new[] { "1001", "1003", "1002" }, Tagged(device, "#btn"));
                device.TapTagged("1002");
                device.On("MediaPlayerPage");
                Assert.Equal("Lino impara a nuotare", (string)device.PageModel.TxtEpisodeTitle);
            }
        }

        [Fact]
        public void SearchOpensBeforeAProfileIsChosen()
        {
            string folder;
            using (var first = Identified("phone", out var account))
            {
                folder = first.DataFolder;
                api.State.MarkPaid(account);
            }
            using (var device = AppSteps.Started("phone", folder))
            {
                device.On("WelcomeMobilePage");
                device.TapOn("Più tardi");
                device.On("HomePrevMobilePage");
                device.TapOn("search.png");
                Assert.Contains("label: ULTIMI VISTI", device.On("SearchMobilePage"));
            }
        }

        [Fact]
        public void WhenTheDaysTimeIsUpTheSleepScreenComesOnResumingOrStartingAndAgainFromThePicker()
        {
            string folder;
            int profile;
            using (var first = Identified("phone", out var account))
            {
                profile = Choose(first, "phone", account);
                folder = first.DataFolder;
                // In the parent area the profile's time a day was set to one hour.
                api.State.ChangeProfile(account, profile, new ContentApi.ProfileQuery(null, null, 1, null, null, null, null, null, null, null, null));
            }
            using (var device = AppSteps.Started("phone", folder))
            {
                device.On("TermsAndConditionsMobilePage");
                device.TapOn("Accetto");
                device.On("PrivacyMobilePage");
                device.TapOn("Ho capito");
                device.On("HomePrevMobilePage");
                TapTile(device, 4);
                device.On("CategoryDetailMobilePage");

                // SleepUtil, started on resuming and by the home, checks the day's use at once
                // (then adds a minute every minute). An hour used yesterday counts for nothing today.
                UsedToday(device, profile, TimeSpan.FromHours(1), DateTime.Now.AddDays(-1));
                device.Pause();
                device.Resume();
                device.Settle();
                device.On("CategoryDetailMobilePage");
                UsedToday(device, profile, TimeSpan.FromHours(1));
                device.Pause();
                device.Resume();
                var sleep = device.On("SleepMobilePage");
                Assert.Contains("label: mi sveglierò", sleep);

                device.TapOn("PlaceholderTile.png");
                device.On("WhoAreYouProfileMobilePage");
                device.TapOn("Bimbo", "item");
                device.On("SleepMobilePage");
            }
            using (var device = AppSteps.Started("phone", folder, d => UsedToday(d, profile, TimeSpan.FromHours(1))))
                device.On("SleepMobilePage");
        }

        // ---- Steps ----

        static string Page(string idiom, string name) => name + (idiom == "phone" ? "MobilePage" : "Page");

        /// <summary>A fresh install past the disclaimer, identified by number and SMS code, on the home page.</summary>
        VirtualDevice Identified(string idiom, out string account, Action<VirtualDevice> beforeLaunch = null)
        {
            var device = AppSteps.Started(idiom, null, beforeLaunch);
            device.PassDisclaimer(idiom);
            device.On(Page(idiom, "HomePrev"));
            account = device.Identify(api);
            device.On(Page(idiom, "HomePrev"));
            return device;
        }

        /// <summary>
        /// Who is watching: the profile picture on the home opens the picker, where the user taps
        /// the account's first profile. Gives its id.
        /// </summary>
        int Choose(VirtualDevice device, string idiom, string account)
        {
            var profile = api.State.GetAccount(account)["profiles"][0];
            device.TapOn("DefaultProfile.png");
            device.On(Page(idiom, "WhoAreYouProfile"));
            device.TapOn((string)profile["name"]);
            device.On(Page(idiom, "HomePrev"));
            return (int)profile["id"];
        }

        /// <summary>
        /// An identified account that the test marks paid, with the app started again so that the
        /// start reads the account: past the welcome, on the home page with the profile chosen.
        /// </summary>
        VirtualDevice Subscribed(string idiom, out string account, out int profile)
        {
            string folder;
            using (var first = Identified(idiom, out account))
            {
                folder = first.DataFolder;
            }
            api.State.MarkPaid(account);
            var device = AppSteps.Started(idiom, folder);
            device.On(Page(idiom, "Welcome"));
            device.TapOn("Più tardi");
            device.On(Page(idiom, "HomePrev"));
            profile = Choose(device, idiom, account);
            return device;
        }

        /// <summary>The seconds of a kind ("video", "audio", "giochi") the server holds for the profile today.</summary>
        long Played(string account, int profile, string kind)
        {
            var today = DateTime.Now.ToString("yyyy-MM-dd");
            return (long?)api.State.Report(account, profile, today, today)["UsageData"].AsArray().FirstOrDefault(u => (string)u["name"] == kind)?["totaleUsage"] ?? 0;
        }

        /// <summary>The profile's use of the app today as the app keeps it (SleepUtil's file in the Personal folder).</summary>
        static void UsedToday(VirtualDevice device, int profile, TimeSpan used, DateTime? at = null)
            => System.IO.File.WriteAllText(System.IO.Path.Combine(device.DataFolder, "files", "UsesTimeData.json"),
                Newtonsoft.Json.JsonConvert.SerializeObject(new System.Collections.Generic.Dictionary<string, EvriNia.Utilities.UsageDetails>
                {
                    [profile.ToString()] = new EvriNia.Utilities.UsageDetails { UsageTime = used, LastUpdatedTime = at ?? DateTime.Now }
                }));

        /// <summary>The ids of the home or category tiles, two a tile, in the grid's order.</summary>
        static int[] Tiles(VirtualDevice device) => Tagged(device, "#Tap_").Select(int.Parse).ToArray();

        /// <summary>The ids the renderer tagged the tiles' tap buttons with (those whose id names start so), in order.</summary>
        static string[] Tagged(VirtualDevice device, string views)
        {
            device.Show();
            return device.Elements.Where(e => e.Kind == "button" && e.Words.StartsWith(views)).Select(e => (string)e.Native.Tag?.ToString()).Where(id => !string.IsNullOrEmpty(id)).ToArray();
        }

        /// <summary>A tap on the home or category tile of this content: on its button in the grid's renderer.</summary>
        static void TapTile(VirtualDevice device, int id) => device.TapTagged(id.ToString());
    }
}
