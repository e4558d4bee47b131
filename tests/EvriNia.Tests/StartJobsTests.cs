/*
 * Launches the app on a virtual Android device against the shared content server and checks the
 * start. It covers the update popup, the two-step disclaimer, changed terms, a delivered push
 * message, identification by number and SMS code, the welcome of a paid account and the offline
 * splash. Many tests use two launches on one data folder: the first reaches a state and is
 * disposed, and the second starts from the saved data and checks what the app does with it.
 * Between launches the tests change server state through the fixture's State. Tests that change
 * the published versions restore them in finally, because every test in the collection shares the
 * server.
 */
using System.Collections.Generic;
using AndroidStandIn;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// The start and the user's recognition: update, disclaimer, changed terms, push
    /// message, identification by number and SMS code, welcome of a subscribed user.
    /// </summary>
    [Collection("app")]
    public class StartJobsTests
    {
        private readonly ContentApiFixture api;

        public StartJobsTests(ContentApiFixture api) => this.api = api;

        /// <summary>A phone install past the disclaimer whose user has identified; gives its data folder.</summary>
        private string IdentifiedPhone(out string account)
        {
            // Identifies through the home's "Chi sei?" prompt and checks that the prompt is gone,
            // so the returned folder holds a saved account. The device is disposed before the
            // caller starts another one on that folder. The account ID comes back through the out
            // parameter so that tests can change it on the server.
            using (var device = AppSteps.Started("phone"))
            {
                device.PassDisclaimer("phone");
                device.On("HomePrevMobilePage");
                account = device.Identify(api);
                Assert.DoesNotContain("Chi sei?", device.On("HomePrevMobilePage"));
                return device.DataFolder;
            }
        }

        /// <summary>A fresh install launched as far as the splash's update popup.</summary>
        private static VirtualDevice UpdateAsked(string idiom)
        {
            var device = new VirtualDevice(idiom);
            device.Launch();
            // The assertion message is the screen at that moment, so a failure shows where the
            // start stopped instead of at the popup.
            Assert.True(device.WaitFor(screen => screen.Contains("AGGIORNAMENTO")), device.Show());
            device.Settle();
            return device;
        }

        // The saved install opens past the disclaimer.
        [Fact]
        public void ASavedInstallSkipsTheDisclaimer()
        {
            string data;
            using (var device = AppSteps.Started("tablet"))
            {
                device.PassDisclaimer();
                device.On("HomePrevPage");
                data = device.DataFolder;
            }
            // The same idiom, started on the first install's data folder; the home is expected
            // straight away, with no disclaimer.
            using (var device = AppSteps.Started("tablet", data))
            {
                Assert.Contains("> HomePrevPage", device.Show());
            }
        }

        // An account the server no longer knows is dropped and the user asked who they are.
        [Fact]
        public void AnAccountTheServerNoLongerKnowsIsAskedToIdentifyAgain()
        {
            var data = IdentifiedPhone(out var account);
            // Removes the account on the server only and leaves it saved in the data folder, so
            // the next start holds an ID the server no longer knows.
            api.State.Forget(account);

            using (var device = AppSteps.Started("phone", data))
            {
                Assert.Contains("Chi sei?", device.On("HomePrevMobilePage"));
            }
        }

        [Fact]
        public void ARequiredUpdateBlocksTheStartWithOneButtonToTheStore()
        {
            // Keeps the published pair so it can be restored afterwards. Setting both values to
            // 99.0 is expected to make the update required, as the popup text checked below shows.
            var published = api.State.AppVersions;
            api.State.AppVersions = ("99.0", "99.0");
            try
            {
                using (var device = UpdateAsked("phone"))
                {
                    var shown = device.Show();
                    Assert.Contains("AGGIORNAMENTO NECESSARIO", shown);
                    Assert.DoesNotContain("PROSEGUI", shown);

                    // The only button; tapping it opens the update page's address outside the app,
                    // while the splash stays underneath.
                    shown = device.TapOn("AGGIORNA");

                    Assert.Contains("-> the app opened: ", shown);
                    Assert.Contains("/pages/aggiornamento", shown);
                    Assert.Contains("> ExtendedSplashMobilePage", shown);
                }
            }
            finally
            {
                api.State.AppVersions = published;
            }
        }

        [Fact]
        public void AnOptionalUpdateCanBeLeftForLater()
        {
            var published = api.State.AppVersions;
            // Keeps the current minimum and raises only the second value, which is expected to
            // make the update advisory, with PROSEGUI to carry on.
            api.State.AppVersions = (published.Min, "99.0");
            try
            {
                using (var device = UpdateAsked("tablet"))
                {
                    Assert.Contains("AGGIORNAMENTO CONSIGLIATO", device.Show());

                    device.TapOn("PROSEGUI");

                    device.On("DisclaimerPage");
                }
            }
            finally
            {
                api.State.AppVersions = published;
            }
        }

        // On the tablet, back on the privacy step returns to the terms step.
        [Fact]
        public void TheDisclaimerTakesTermsThenPrivacyToTheHome()
        {
            using (var device = AppSteps.Started("tablet"))
            {
                device.On("DisclaimerPage");
                device.TapOn("Accetto le condizioni");
                Assert.Contains("Accetto l'informativa", device.Show());

                // Back from the privacy step is expected to show the terms step again, not to
                // leave the disclaimer.
                Assert.Contains("Accetto le condizioni", device.Run("back"));

                device.PassDisclaimer();
                device.On("HomePrevPage");
            }
        }

        [Fact]
        public void TheTermsLinkOpensTheServersTermsInTheWebViewer()
        {
            using (var device = AppSteps.Started("tablet"))
            {
                device.On("DisclaimerPage");

                device.TapOn("leggi le condizioni");

                var shown = device.On("WebViewerPage");
                // The viewer's address is built from the same static host and port that the
                // fixture set on the client, so it points at the test server.
                Assert.Contains("web page: http://" + TelecomHost() + "/pages/termsandconditions", shown);
                device.Back();
                device.On("DisclaimerPage");
            }
        }

        // The account must accept changed terms (the server's forceTermCondition).
        [Fact]
        public void ChangedTermsAreAcceptedThroughTermsAndPrivacyOnTheNextStart()
        {
            var data = IdentifiedPhone(out var account);

            // A freshly identified account is expected to carry forceTermCondition on the server,
            // so this start asks for terms and then privacy before the home. After the device is
            // disposed, the test checks that the server cleared the flag.
            using (var device = AppSteps.Started("phone", data))
            {
                device.On("TermsAndConditionsMobilePage");
                device.TapOn("Accetto");
                device.On("PrivacyMobilePage");
                device.TapOn("Ho capito");

                device.On("HomePrevMobilePage");
            }
            Assert.False((bool)api.State.GetAccount(account)["forceTermCondition"]);
        }

        // The home's popup about changed terms, for a subscribed user (welcomed before the terms).
        [Fact]
        public void TheHomesChangedTermsPopupPostsTheAcceptance()
        {
            var data = IdentifiedPhone(out var account);
            // A paid account is welcomed first, and the changed-terms question then comes as a
            // popup on the home instead of as the terms pages.
            api.State.MarkPaid(account);

            using (var device = AppSteps.Started("phone", data))
            {
                device.On("WelcomeMobilePage");
                device.TapOn(Welcome("ButtonClose"));
                var shown = device.On("HomePrevMobilePage");
                Assert.Contains("MODIFICA DELLE CONDIZIONI", shown);

                Assert.DoesNotContain("MODIFICA DELLE CONDIZIONI", device.TapOn("CONFERMA"));
            }
            Assert.False((bool)api.State.GetAccount(account)["forceTermCondition"]);
        }

        [Fact]
        public void APushMessageOpensOnTheNextStartAndOkCarriesOn()
        {
            string data;
            using (var device = AppSteps.Started("tablet"))
            {
                device.PassDisclaimer();
                device.On("HomePrevPage");
                // Push is found by reflection on the device's loaded types, and its static Deliver
                // is called with a title, a message and custom data. The Titolo and Descrizione
                // entries are what the notification page is expected to show on the next start.
                device.TypeOf("Microsoft.AppCenter.Push.Push").GetMethod("Deliver").Invoke(null, new object[] { "Novità", "Nuovi cartoni",
                    new Dictionary<string, string> { { "Titolo", "Nuovi cartoni" }, { "Descrizione", "Da oggi tre nuove serie" } } });
                device.Pause();
                data = device.DataFolder;
            }
            using (var device = AppSteps.Started("tablet", data))
            {
                var shown = device.On("NotificationPage");
                Assert.Contains("Nuovi cartoni", shown);
                Assert.Contains("Da oggi tre nuove serie", shown);

                device.TapOn("OK");

                device.On("HomePrevPage");
            }
        }

        [Fact]
        public void IdentifyingByNumberAndSmsCodeIsKeptForTheNextStart()
        {
            var data = IdentifiedPhone(out var account);
            Assert.NotNull(account);

            using (var device = AppSteps.Started("phone", data))
            {
                // Known again by the saved account: the server asks this account for the new terms.
                device.On("TermsAndConditionsMobilePage");
            }
        }

        // The messages of the number step and of the code step.
        [Fact]
        public void TheIdentificationSaysWhatIsWrong()
        {
            using (var device = AppSteps.Started("phone"))
            {
                device.PassDisclaimer("phone");
                device.On("HomePrevMobilePage");
                // Each tap checks one rule of the number step: an empty number, then five digits,
                // which are wrong for the format, then a fresh valid number. The code step is then
                // checked with an empty code, a code with a letter, and a wrong six-digit code.
                Assert.Contains("label: Inserisci il tuo numero di cellulare", device.TapOn("Invia codice"));
                device.TypeInto("numero di telefono", "34712");
                Assert.Contains("label: Formato non valido", device.TapOn("Invia codice"));
                var number = api.NewNumber();
                device.TypeInto("numero di telefono", number);
                device.TapOn("Invia codice");

                Assert.Contains("label: Si prega di inserire il codice", device.TapOn("Verifica"));
                device.TypeInto("Inserisci il codice", "12a4");
                Assert.Contains("label: Codice non valido", device.TapOn("Verifica"));
                var code = api.SmsCode("0039" + number);
                device.TypeInto("Inserisci il codice", code == "000000" ? "111111" : "000000");
                Assert.Contains("label: Codice errato", device.TapOn("Verifica"));
                // A wrong code must not create the account on the server.
                Assert.Null(api.State.AccountIdOf("0039" + number));
            }
        }

        [Fact]
        public void ASubscribedUserIsWelcomedThenGoesHome()
        {
            var data = IdentifiedPhone(out var account);
            api.State.MarkPaid(account);

            using (var device = AppSteps.Started("phone", data))
            {
                device.On("WelcomeMobilePage");

                device.TapOn(Welcome("ButtonClose"));

                Assert.DoesNotContain("DIVENTIAMO AMICI", device.On("HomePrevMobilePage"));
            }
        }

        // The first time, creating a profile starts with the tutorial.
        [Fact]
        public void AWelcomedUserGoesToTheTutorialBeforeCreatingAProfile()
        {
            var data = IdentifiedPhone(out var account);
            api.State.MarkPaid(account);

            using (var device = AppSteps.Started("phone", data))
            {
                device.On("WelcomeMobilePage");

                device.TapOn(Welcome("ButtonContinue"));

                device.On("TutorialPreMobilePage");
            }
        }

        /// <summary>
        /// Reads the button text from the labels the server sends, so the taps follow whatever
        /// those labels say.
        /// </summary>
        private string Welcome(string label) => (string)api.State.Labels()["LabelsPage"]["WelcomePageLabels"][label];

        /// <summary>
        /// Host and port as the fixture set them on the client's static constants.
        /// </summary>
        private static string TelecomHost() => EvriNia.DAL.TelecomVASAPI.ConstantsTelecomVASAPI.myIp + ":" + EvriNia.DAL.TelecomVASAPI.ConstantsTelecomVASAPI.myPort;

        [Fact]
        public void OfflineTheSplashWaitsForTheNetworkAndThenGoesOn()
        {
            using (var device = new VirtualDevice("tablet"))
            {
                // Airplane mode is set before launch, so the splash's first request has no
                // network.
                device.Airplane(true);
                device.Launch();
                Assert.Contains("label: Sei offline!", device.On("ExtendedSplashPage"));

                device.Airplane(false);

                // The splash tries again every 5 seconds.
                device.On("DisclaimerPage");
            }
        }
    }
}
