/*
 * Drives the app on a virtual device through the child-profile and parent-area flows, and checks
 * each step both by the words on the screen and by what the in-process content server holds
 * afterwards. Every test starts from Identified, which makes a fresh install. When it is given a
 * number from AccountElsewhere, the device joins an account the server already holds with a PIN
 * and profiles. The navigation helpers chain: OpenPicker feeds ParentDoor and OpenCreation, and
 * GoOnWithName leads to Done. Each of these ends by waiting with On for the page it expects, so
 * the next step starts on a settled screen. Results are read back from the server state through
 * Profile, not from the app.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text.Json.Nodes;
using AndroidStandIn;
using ContentApi;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// The child profiles and the parent area: the profile picker, creating,
    /// editing and deleting a profile with its photo and daily time limit, the parent PIN and its
    /// recovery, and the weekly usage report.
    /// </summary>
    [Collection("app")]
    public class ProfileJobsTests
    {
        /// <summary>
        /// One fixture is shared by the whole collection, so its server state keeps the accounts of
        /// earlier tests; NewNumber keeps each test's account apart.
        /// </summary>
        private readonly ContentApiFixture api;

        public ProfileJobsTests(ContentApiFixture api) => this.api = api;

        /// <summary>
        /// A fresh install identified by the number on the home overlay; an account the server
        /// already holds (with a PIN and profiles made on another device) when one is given.
        /// </summary>
        private VirtualDevice Identified(string idiom, out string account, string number = null)
        {
            // No data folder is passed, so each call is a fresh install, and the disclaimer pages
            // come first.
            var device = AppSteps.Started(idiom);
            device.PassDisclaimer(idiom);
            // The identification overlay sits on the home page, so the number can only be typed
            // once the home is on top.
            device.On(idiom == "phone" ? "HomePrevMobilePage" : "HomePrevPage");
            // With number null, Identify draws a new number and the server makes a new account.
            // With a number from AccountElsewhere, the server finds its existing account, and the
            // device gets that account's PIN and profiles.
            account = device.Identify(api, number);
            // The device is returned still on the home page, so callers start from the picture
            // that opens the picker.
            return device;
        }

        /// <summary>
        /// An account made on the server before this device identifies, as another device of the
        /// family would have left it: its number, with the PIN and the profiles given.
        /// </summary>
        private string AccountElsewhere(string pin, params string[] names)
        {
            // The number is kept as the user types it; the caller passes it to Identified, which
            // types it on the overlay.
            var number = api.NewNumber();
            // The same "0039" prefix that Identify adds, so the device's later identification
            // reaches this same account.
            var msisdn = "0039" + number;
            // Goes straight to the server state, along the same OTP round trip the app uses:
            // SendOtp, then CheckOtp with the code read back from the last SMS.
            api.State.SendOtp(msisdn);
            var account = (string)api.State.CheckOtp(msisdn, api.SmsCode(msisdn))["id"];
            // The PIN is set first, so the device meets the PIN login rather than the PIN
            // creation.
            api.State.SetPin(account, pin);
            foreach (var name in names)
            {
                // Each name becomes a profile on the server. With names given, these tests see no
                // "Bimbo" in the parent area; with none, "Bimbo" is there.
                api.State.AddProfile(account, new ProfileQuery(name, "", 4, null, null, null, null, "", false, null, false));
            }
            // The number is returned rather than the account id, because Identified needs the
            // digits to type on the overlay.
            return number;
        }

        /// <summary>
        /// SingleOrDefault gives null when no profile has the name, which the tests use to show
        /// that nothing was posted or that a profile was removed. Names are matched exactly, so the
        /// lookup of "Giulia" after typing "giulia" relies on the name reaching the server
        /// capitalised.
        /// </summary>
        private JsonObject Profile(string account, string name)
            => api.State.GetAccount(account)["profiles"].AsArray().OfType<JsonObject>().SingleOrDefault(p => (string)p["name"] == name);

        /// <summary>The week the usage report shows.</summary>
        private static string Week(string screen) => Regex.Match(screen, "dal ../.. al ../..").Value;

        /// <summary>A finger drags the time-limit dial (CircularSeekBarRenderer's arc) to the hours.</summary>
        private static void TurnDial(VirtualDevice device, int hours)
        {
            // Show refreshes Elements first; without it the search would run on the previous
            // screen's elements.
            device.Show();
            // The first arc on the screen is taken as the dial. First throws when there is none,
            // and that fails the test at this step.
            device.Run("drag " + device.Elements.First(e => e.Kind == "arc").Number + " " + hours);
        }

        /// <summary>A tap on a profile's name in the tablet parent area's list (UserProfileGridViewRenderer's).</summary>
        private static string TapProfileTile(VirtualDevice device, string name)
        {
            // TapOn matches by containment, so the tile is found by its id name followed by the
            // profile's name.
            device.TapOn("#pageTitle " + name);
            return device.On("ProfileUsagePage");
        }

        /// <summary>The page's name on the idiom: "XMobilePage" on a phone, "XPage" on a tablet.</summary>
        private static string Page(string idiom, string name) => name + (idiom == "phone" ? "MobilePage" : "Page");

        /// <summary>The profile picker, from the picture on the home page.</summary>
        private static string OpenPicker(VirtualDevice device, string idiom)
        {
            // The picture on the home page is the only way into the picker these helpers use.
            device.TapOn("DefaultProfile.png");
            return device.On(Page(idiom, "WhoAreYouProfile"));
        }

        /// <summary>The parent area's door from the picker: the PIN login, or the PIN's creation.</summary>
        private static string ParentDoor(VirtualDevice device, string idiom, string door)
        {
            OpenPicker(device, idiom);
            // The page this opens depends on whether the account has a PIN. The caller names the
            // door it expects, and On fails if the other one comes up.
            device.TapOn("parents.png");
            return device.On(Page(idiom, door));
        }

        /// <summary>Parent area from the profile picker, for an account that has a PIN.</summary>
        private static string EnterParentArea(VirtualDevice device, string idiom, string pin)
        {
            ParentDoor(device, idiom, "Login");
            // No tap follows: a valid PIN typed into the field is enough to open the area, as the
            // login test also shows.
            device.TypeInto("PIN", pin);
            return device.On(Page(idiom, "ProfileManage"));
        }

        /// <summary>A new profile's page, from the picker's "add".</summary>
        private static string OpenCreation(VirtualDevice device, string idiom)
        {
            OpenPicker(device, idiom);
            // The add control differs by idiom: an image on the phone, a labelled button on the
            // tablet.
            device.TapOn(idiom == "phone" ? "addWhite.png" : "Aggiungi nuovo");
            return device.On(Page(idiom, "CreateProfile"));
        }

        /// <summary>On a new profile's page: the name, then on to the time limit.</summary>
        private static string GoOnWithName(VirtualDevice device, string idiom, string name)
        {
            // The field's words are matched case-sensitively, so the tablet's upper-case label
            // needs its own spelling.
            device.TypeInto(idiom == "phone" ? "Nome" : "NOME", name);
            device.TapOn("Avanti");
            return device.On(Page(idiom, "SetTimeLimit"));
        }

        /// <summary>The time limit done: the sibling question.</summary>
        private static string Done(VirtualDevice device, string idiom)
        {
            // "Fatto" is what posts the profile; the tests read the server right after Done.
            device.TapOn("Fatto");
            return device.On(Page(idiom, "CreateSiblingProfile"));
        }

        [Fact]
        public void TheChildChosenInThePickerIsTheOneHomeGreets()
        {
            using (var device = Identified("tablet", out _))
            {
                OpenPicker(device, "tablet");
                // The "item" kind keeps the tap on the picker's list entry rather than on any
                // other view whose words contain the name.
                device.TapOn("Bimbo", "item");

                Assert.Contains("label: Bimbo", device.On("HomePrevPage"));
            }
        }

        [Fact]
        public void AChildProfileMadeOnThePhoneIsPostedWithItsLimitThenASiblingIsOffered()
        {
            using (var device = Identified("phone", out var account))
            {
                OpenCreation(device, "phone");
                // The date is typed day first, so "3/4/2019" reaches the server as "2019-04-03".
                device.TypeInto("GG/MM/AAAA", "3/4/2019");
                device.TapOn("BAMBINA");
                device.TapOn("4-6");
                // The dial is never touched here, so the 4 shown is also the daily limit that is
                // posted.
                Assert.Contains("label: 4", GoOnWithName(device, "phone", "giulia"));

                Assert.Contains("Vuoi creare un profilo anche per un fratellino", Done(device, "phone"));
                var giulia = Profile(account, "Giulia");
                // "BAMBINA" is posted as gender "F", the chosen age band as "4-6", and the
                // untouched dial as 4 hours.
                Assert.Equal(("4-6", "F", "2019-04-03", 4), ((string)giulia["agegroup"], (string)giulia["Gender"], (string)giulia["dob"], (int)giulia["dailyplaytime"]));
            }
        }

        // The name and birth-date checks, before anything is posted
        [Fact]
        public void ANewProfileNeedsANewNameOfThreeLettersAndABirthDateOfTheLastEightyYears()
        {
            using (var device = Identified("tablet", out var account))
            {
                OpenCreation(device, "tablet");

                // The name checks run in this order: missing, blank, shorter than three
                // characters, then a name the account already has.
                Assert.Contains("Per favore, specifica il nome del bambino!", device.TapOn("Avanti"));
                device.TypeInto("NOME", "   ");
                Assert.Contains("Per favore, specifica il nome del bambino!", device.TapOn("Avanti"));
                device.TypeInto("NOME", "Al");
                Assert.Contains("Il nome deve avere una lunghezza minima di 3 caratteri!", device.TapOn("Avanti"));
                device.TypeInto("NOME", "bimbo");
                // "bimbo" is refused against the existing "Bimbo", so this check ignores case.
                Assert.Contains("Hai già creato un profilo con questo nome", device.TapOn("Avanti"));
                device.TypeInto("NOME", "Anna");
                device.TypeInto("GG/MM/AAAA", "1/1/2099");
                // A birth date in the future is refused.
                Assert.Contains("Data non valida", device.TapOn("Avanti"));
                device.TypeInto("GG/MM/AAAA", "1/1/1900");
                // So is one more than eighty years back.
                Assert.Contains("Data non valida", device.TapOn("Avanti"));

                // After each refusal the app stays on the creation page, and nothing reaches the
                // server.
                Assert.Contains("> CreateProfilePage", device.Show());
                Assert.Null(Profile(account, "Anna"));
            }
        }

        [Fact]
        public void WithoutACameraTheCaptureIsCancelledAndTheProfileKeepsItsPicture()
        {
            using (var device = Identified("tablet", out _))
            {
                OpenCreation(device, "tablet");

                // The device has no camera, so the capture is cancelled and the page keeps both of
                // its images.
                var after = device.TapOn("iconphoto.png");

                Assert.Contains("image: DefaultImage", after);
                Assert.Contains("image: iconphoto.png", after);
                // The whole data folder is searched, so a photo saved anywhere would fail the
                // test.
                Assert.Empty(Directory.GetFiles(device.DataFolder, "*.jpg", SearchOption.AllDirectories));
                GoOnWithName(device, "tablet", "Anna");
                Done(device, "tablet");
                device.TapOn("No, grazie");
                // With no photo taken, the picker shows the profile with its default picture.
                Assert.Contains("item: Whoprofile02.png | Anna", device.On("WhoAreYouProfilePage"));
            }
        }

        [Fact]
        public void TheDailyLimitIsSetOnTheDialWhenCreatingAndChangedInTheParentArea()
        {
            using (var device = Identified("phone", out var account))
            {
                OpenCreation(device, "phone");
                GoOnWithName(device, "phone", "Giulia");
                // The drag sets 6 hours, and that value is what Done posts.
                TurnDial(device, 6);
                Done(device, "phone");
                Assert.Equal(6, (int)Profile(account, "Giulia")["dailyplaytime"]);

                device.TapOn("No, grazie");
                device.On("WhoAreYouProfileMobilePage");
                // This account has no PIN yet, so the parents' image leads to the PIN creation
                // rather than to the login.
                device.TapOn("parents.png");
                device.On("PinRegisterationMobilePage");
                device.TypeInto("PIN", "1234");
                device.TapOn("Salva");
                device.On("ProfileManageMobilePage");
                device.TapOn("Giulia");
                Assert.Contains("label: 6", device.On("ProfileUsageMobilePage"));
                TurnDial(device, 2);
                // A back with an unsaved change asks for confirmation; Run returns the screen text
                // with the popup on it.
                Assert.Contains("Le modifiche al profilo verranno salvate", device.Run("back"));
                device.TapOn("SI");

                device.On("ProfileManageMobilePage");
                Assert.Equal(2, (int)Profile(account, "Giulia")["dailyplaytime"]);
            }
        }

        // A limit of nought hours is no limit to post; "no" on the popup keeps the old one
        [Fact]
        public void TheDialAtNoughtPostsNothingAndAChangeTurnedDownIsNotSaved()
        {
            // The account exists before the device joins, with PIN 1234 and no named profiles.
            using (var device = Identified("tablet", out var account, AccountElsewhere("1234")))
            {
                EnterParentArea(device, "tablet", "1234");
                TapProfileTile(device, "Bimbo");
                TurnDial(device, 3);
                device.Run("back");
                // "NO" throws the change away, so the server keeps Bimbo's 24 hours.
                device.TapOn("NO");
                device.On("ProfileManagePage");
                Assert.Equal(24, (int)Profile(account, "Bimbo")["dailyplaytime"]);

                device.TapOn("Aggiungi nuovo");
                device.On("CreateProfilePage");
                GoOnWithName(device, "tablet", "Anna");
                // At 0 hours, "Fatto" leaves the app on the time-limit page and posts no profile.
                TurnDial(device, 0);
                device.TapOn("Fatto");

                Assert.Contains("> SetTimeLimitPage", device.Show());
                Assert.Null(Profile(account, "Anna"));
            }
        }

        [Fact]
        public void YesToASiblingOpensANewProfileAndNoLeadsToThePicker()
        {
            using (var device = Identified("tablet", out _))
            {
                OpenCreation(device, "tablet");
                GoOnWithName(device, "tablet", "Anna");
                Done(device, "tablet");

                // "Sì" opens an empty creation form for the next child.
                device.TapOn("Sì");
                Assert.Contains("entry: \"\" (NOME)", device.On("CreateProfilePage"));
                GoOnWithName(device, "tablet", "Luca");
                Done(device, "tablet");
                device.TapOn("No, grazie");

                var picker = device.On("WhoAreYouProfilePage");
                Assert.Contains("| Anna", picker);
                Assert.Contains("| Luca", picker);
                Assert.DoesNotContain("Bimbo", picker);
            }
        }

        [Fact]
        public void TheRightPinOpensTheParentArea()
        {
            using (var device = Identified("phone", out _, AccountElsewhere("2468")))
            {
                Assert.Contains("label: Area dei grandi", EnterParentArea(device, "phone", "2468"));
            }
        }

        // The PIN checks, then the server counting the wrong ones down to a lock
        [Fact]
        public void APinMustBeFourDigitsAndTheServerLocksTheLoginAfterThreeWrongOnes()
        {
            using (var device = Identified("tablet", out _, AccountElsewhere("2468")))
            {
                ParentDoor(device, "tablet", "Login");

                // The trailing newline makes sure the label is exactly this prompt and not a
                // longer text that begins with it.
                Assert.Contains("label: Inserisci il PIN\n", device.TapOn("Entra"));
                Assert.Contains("PIN non valido , dovrebbe essere di 4 cifre", device.TypeInto("PIN", "12"));
                Assert.Contains("PIN deve essere numerico", device.TypeInto("PIN", "12a4"));
                // Each wrong four-digit PIN is checked by the server, which counts the failures.
                Assert.Contains("Pin non valido", device.TypeInto("PIN", "1111"));
                Assert.Contains("Pin non valido", device.TypeInto("PIN", "2222"));
                // On the third wrong PIN the server locks the login.
                var locked = device.TypeInto("PIN", "3333");

                Assert.Contains("OPS! Hai sbagliato il pin", locked);
                Assert.Contains("Attendi", locked);
                // While the lock lasts, the entry button no longer acts.
                Assert.Contains("nothing happens (disabled)", device.TapOn("Entra"));
            }
        }

        [Fact]
        public void TheFirstVisitCreatesTheParentPinAndTheParentAreaChangesIt()
        {
            using (var device = Identified("phone", out var account))
            {
                ParentDoor(device, "phone", "PinRegisteration");
                device.TypeInto("PIN", "1234");
                device.TapOn("Salva");
                device.On("ProfileManageMobilePage");
                // The PIN is verified against the server directly, not through the app.
                Assert.True((bool)api.State.VerifyPin(account, "1234")["valid"]);

                device.TapOn("Modifica PIN");
                Assert.Contains("Modifica il tuo PIN", device.On("PinRegisterationMobilePage"));
                device.TypeInto("PIN", "4321");
                device.TapOn("Salva");

                device.On("ProfileManageMobilePage");
                Assert.True((bool)api.State.VerifyPin(account, "4321")["valid"]);
            }
        }

        // What a new PIN must be
        [Fact]
        public void ANewPinMustBeGivenAsFourDigits()
        {
            using (var device = Identified("tablet", out var account))
            {
                ParentDoor(device, "tablet", "PinRegisteration");

                Assert.Contains("label: Inserisci il PIN\n", device.TapOn("Salva"));
                device.TypeInto("PIN", "123");
                Assert.Contains("PIN non valido , dovrebbe essere di 4 cifre", device.TapOn("Salva"));
                device.TypeInto("PIN", "12a4");
                Assert.Contains("PIN deve essere numerico", device.TapOn("Salva"));

                // None of the refused PINs reached the server, so the account still has no PIN.
                Assert.False((bool)api.State.GetAccount(account)["haspin"]);
            }
        }

        [Fact]
        public void AForgottenPinIsSentBySms()
        {
            var number = AccountElsewhere("8642");
            using (var device = Identified("phone", out _, number))
            {
                ParentDoor(device, "phone", "Login");

                // The server sends the PIN itself by SMS to the account's number.
                Assert.Contains("il codice PIN via SMS", device.TapOn("Hai dimenticato il PIN?"));
                Assert.Contains("8642", api.State.LastSms("0039" + number));
            }
        }

        [Fact]
        public void TheParentAreaListsTheChildrenAndLocksAgainWhenTheAppGoesAway()
        {
            using (var device = Identified("phone", out _, AccountElsewhere("1357", "Giulia", "Marco")))
            {
                var area = EnterParentArea(device, "phone", "1357");
                Assert.Contains("label: Giulia", area);
                Assert.Contains("label: Marco", area);
                Assert.DoesNotContain("Bimbo", area);

                // A pause and resume leave the parent area, and the user is back at the picker.
                device.Pause();
                device.Resume();

                Assert.Contains("> WhoAreYouProfileMobilePage", device.On("WhoAreYouProfileMobilePage"));
            }
        }

        [Fact]
        public void TheWeeklyReportShowsTheServersUsageWeekByWeek()
        {
            using (var device = Identified("tablet", out var account, AccountElsewhere("1357")))
            {
                // An hour and five minutes of a video, as the player posts it.
                api.State.Track(account, 1001, (int)Profile(account, "Bimbo")["id"], 3900);
                // A day, two hours and three minutes of games counts its day in the hours.
                api.State.Track(account, 1201, (int)Profile(account, "Bimbo")["id"], 93780);
                // The usage is recorded before entering, so the report's first load already holds
                // it.
                EnterParentArea(device, "tablet", "1357");

                var week = TapProfileTile(device, "Bimbo");
                // 3900 s is 65 minutes, shown as 01:05.
                Assert.Matches("item: video \\|.*01:05 ore", week);
                Assert.Matches("item: audio \\|.*N/A", week);
                // 93780 s is 26 × 3600 + 3 × 60, shown as 26:03: the hours are not folded into
                // days.
                Assert.Matches("item: giochi \\|.*26:03 ore", week);

                // The prevnext image goes back one week. That week has no usage, so each kind
                // shows N/A.
                var weekBefore = device.TapOn("prevnext.png");
                // [^\n]* keeps the match on the video line itself.
                Assert.Matches("item: video \\|[^\\n]*N/A", weekBefore);
                Assert.DoesNotContain("01:05", weekBefore);
                // Two weeks back is as far as the report goes, and it goes no further than this week.
                var twoBack = Week(device.TapOn("prevnext.png"));
                // A third step back leaves the week unchanged, because the report stops two weeks
                // back.
                Assert.Equal(twoBack, Week(device.TapOn("prevnext.png")));
                // Two steps forward from two weeks back lead to the current week's usage again.
                device.TapOn("next.png");
                Assert.Contains("01:05 ore", device.TapOn("next.png"));
                // A further step forward keeps the current week.
                Assert.Equal(Week(week), Week(device.TapOn("next.png")));
            }
        }

        [Fact]
        public void AnEditedProfileIsSavedWhenTheParentConfirms()
        {
            using (var device = Identified("phone", out var account, AccountElsewhere("1357", "Giulia", "Marco")))
            {
                EnterParentArea(device, "phone", "1357");
                device.TapOn("Giulia");
                device.On("ProfileUsageMobilePage");
                device.TapOn("MODIFICA");
                // The edit form opens filled with the profile's current values.
                Assert.Contains("entry: \"Giulia\"", device.On("CreateProfileMobilePage"));
                device.TypeInto("Nome", "Marta");
                // "1/2/2020" is read day first and posted as "2020-02-01".
                device.TypeInto("GG/MM/AAAA", "1/2/2020");
                device.TapOn("BAMBINA");

                Assert.Contains("Le modifiche al profilo verranno salvate", device.Run("back"));
                device.TapOn("SI");

                device.On("ProfileUsageMobilePage");
                var marta = Profile(account, "Marta");
                Assert.Equal(("F", "2020-02-01"), ((string)marta["Gender"], (string)marta["dob"]));
                // The edit renames the profile in place; it does not add a new one.
                Assert.Null(Profile(account, "Giulia"));

                // A change the server turns down (another device deleted the profile) keeps the page
                api.State.RemoveProfile(account, (int)marta["id"]);
                device.TapOn("MODIFICA");
                device.TypeInto("Nome", "Anna");
                device.Run("back");
                // Once the server refuses the change, the first line of the screen, which names
                // the page on top, still shows the creation page.
                Assert.Contains("> CreateProfileMobilePage", device.TapOn("SI").Split('\n')[0]);
            }
        }

        // Another child's name is refused; with nothing changed, no confirmation is asked
        [Fact]
        public void AnEditCannotTakeAnotherChildsNameAndAnUnchangedProfileJustCloses()
        {
            using (var device = Identified("tablet", out var account, AccountElsewhere("1357", "Giulia", "Marco")))
            {
                EnterParentArea(device, "tablet", "1357");
                TapProfileTile(device, "Marco");
                device.TapOn("MODIFICA PROFILO");
                device.On("CreateProfilePage");

                device.TypeInto("NOME", "giulia");
                // Another child's name, in any case, is refused as soon as the user tries to
                // leave.
                Assert.Contains("Hai già creato un profilo con questo nome", device.TapOn("back.png"));
                device.TypeInto("NOME", "Marco");
                // The name is back to its saved value, so nothing has changed and the page closes
                // without a confirmation.
                device.TapOn("back.png");

                // The tablet's usage page shows the name in capitals.
                Assert.Contains("label: MARCO", device.On("ProfileUsagePage"));
                Assert.NotNull(Profile(account, "Marco"));
            }
        }

        [Fact]
        public void ADeletedProfileLeavesTheServerAndTheMainOneCannotBeDeleted()
        {
            using (var device = Identified("tablet", out var account, AccountElsewhere("1357", "Giulia")))
            {
                EnterParentArea(device, "tablet", "1357");
                TapProfileTile(device, "Giulia");
                // The delete goes through without a confirmation step and returns to the parent
                // area.
                device.TapOn("ELIMINA PROFILO");

                device.On("ProfileManagePage");
                Assert.Null(Profile(account, "Giulia"));
                // Bimbo's usage page has no delete option.
                Assert.DoesNotContain("ELIMINA", TapProfileTile(device, "Bimbo"));
            }
        }
    }
}
