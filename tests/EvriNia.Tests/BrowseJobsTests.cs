using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using AndroidStandIn;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// Browsing and playing: home tiles (J8), a category (J21), a series (J22), the player (J23),
    /// a game (J24), the search (J25) and the sleep screen when the day's time is up (J29).
    /// </summary>
    [Collection("app")]
    public class BrowseJobsTests
    {
        private readonly ContentApiFixture api;

        public BrowseJobsTests(ContentApiFixture api) => this.api = api;

        [Fact]
        public void J8_HomeShowsTheServersTilesOnTheBackgroundOfTheHourAndATileOpensItsCategory()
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
        public void J8_HomeTilesComeAPageAtATimeAsTheGridReachesItsEndAndAPaidTileAsksForTheSubscription()
        {
            var pageSize = Constants.PAGE_SIZE;
            Constants.PAGE_SIZE = 6;
            try
            {
                using (var device = Identified("tablet", out _))
                {
                    Assert.Equal(api.State.Seed.Home.Take(6), Tiles(device));

                    // What 004's GridViewScrollListener does when the last tile shows: the first
                    // item's GetPagedContent.
                    _ = Grid(device).Cast<ContentTileViewModel>().First().GetPagedContent();
                    device.Settle();
                    Assert.Equal(api.State.Seed.Home, Tiles(device));
                    _ = Grid(device).Cast<ContentTileViewModel>().First().GetPagedContent();
                    device.Settle();
                    Assert.Equal(api.State.Seed.Home, Tiles(device));

                    TapTile(device, 1202);
                    device.On("InAppSubscriptionPage");
                }
            }
            finally
            {
                Constants.PAGE_SIZE = pageSize;
            }
        }

        // ---- Steps ----

        static string Page(string idiom, string name) => name + (idiom == "phone" ? "MobilePage" : "Page");

        /// <summary>A fresh install past the disclaimer, identified by number and SMS code, on the home page.</summary>
        VirtualDevice Identified(string idiom, out string account)
        {
            // The tablet home opens the identification overlay once a process, and the tests
            // launch the app many times in one process: each launch is a new process here.
            typeof(EvriNia.Views.HomePrevPage).GetField("isWifiAuthShown", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            var device = AppSteps.Started(idiom);
            device.PassDisclaimer(idiom);
            device.On(Page(idiom, "HomePrev"));
            account = device.Identify(api);
            device.On(Page(idiom, "HomePrev"));
            return device;
        }

        /// <summary>The ids of the home or category tiles, two a tile, in the grid's order.</summary>
        static int[] Tiles(VirtualDevice device)
            => Grid(device).Cast<ContentTileViewModel>().SelectMany(t => new[] { t.UpID, t.DownID }).Where(id => id != "").Select(int.Parse).ToArray();

        static IEnumerable Grid(VirtualDevice device)
        {
            device.Show();
            var tile = device.Elements.First(e => e.Element?.BindingContext is ContentTileViewModel).Element;
            return (IEnumerable)tile.Parent.GetType().GetProperty("ItemsSource").GetValue(tile.Parent);
        }

        /// <summary>
        /// A tile tap, followed through the code: the grid is drawn by 004's ContentTileAdapter,
        /// which runs the first item's ContentTileSelected with the tapped tile's content id.
        /// </summary>
        static void TapTile(VirtualDevice device, int id)
        {
            Grid(device).Cast<ContentTileViewModel>().First().ContentTileSelected.Execute(id.ToString());
            device.Settle();
        }
    }
}
