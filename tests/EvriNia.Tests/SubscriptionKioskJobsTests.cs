/*
 * Drives the subscription, parental-gate, deactivation, guide and kid-launcher flows on a virtual
 * Android device against the shared content server. The helpers build on each other. Identified
 * reaches the subscription page and identifies the user. Paid marks that account paid on the
 * server and returns the data folder. InParentArea restarts on that folder and walks through the
 * welcome, the terms popup and creating PIN 1234 into profile management. Subscribing through the
 * app is expected to end unpaid, so the tests mark accounts paid through the fixture. Home-app
 * checks resolve the home intent on the device's own package manager.
 */
using System;
using System.Text.RegularExpressions;
using Android.Content;
using AndroidStandIn;
using EvriNia.ViewModels;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// Subscribing, the parental gate, deactivating, the child-safety guide
    /// and the kid launcher, on the Android device stand-in.
    /// </summary>
    [Collection("app")]
    public class SubscriptionKioskJobsTests
    {
        /// <summary>
        /// The message the app is expected to show after Abbonati, since the operator never
        /// confirms the charge in these tests.
        /// </summary>
        private const string NotPaid = "label: Pagamento non riuscito: l'operatore non ha confermato l'addebito";
        private readonly ContentApiFixture api;

        public SubscriptionKioskJobsTests(ContentApiFixture api) => this.api = api;

        /// <summary>
        /// Phone pages end in MobilePage and every other idiom in Page, so "HomePrev" gives
        /// HomePrevMobilePage or HomePrevPage.
        /// </summary>
        private static string Page(string name, string idiom) => name + (idiom == "phone" ? "MobilePage" : "Page");

        /// <summary>
        /// A fresh install on the subscription page, identified through its "Accedi" (Home asks who
        /// is there only once a process on a tablet, and the tests share one).
        /// </summary>
        private VirtualDevice Identified(string idiom, out string account)
        {
            var device = AppSteps.Started(idiom);
            device.PassDisclaimer(idiom);
            // Closes the overlay only when the screen shows it, because whether it appears depends
            // on what the shared process has already shown.
            if (device.On(Page("HomePrev", idiom)).Contains("[WifiAuth"))
                device.TapOn("close.png");
            device.TapOn("DIVENTIAMO AMICI");
            device.On(Page("InAppSubscription", idiom));
            device.TapOn("Accedi");
            account = device.Identify(api);
            return device;
        }

        /// <summary>An identified install whose account the test has marked paid; gives its data folder.</summary>
        private string Paid(string idiom, out string account)
        {
            // Disposes the identified device before returning its folder. The paid mark is made on
            // the server after identification, so the saved install learns of it only on its next
            // start.
            using (var device = Identified(idiom, out account))
            {
                api.State.MarkPaid(account);
                return device.DataFolder;
            }
        }

        /// <summary>
        /// An identified install whose account the test has marked paid, started again: Welcome
        /// skipped, the changed terms accepted, the parents' PIN created, in the parent area.
        /// </summary>
        private VirtualDevice InParentArea(string idiom, out string account)
        {
            var device = AppSteps.Started(idiom, Paid(idiom, out account));
            device.On(Page("Welcome", idiom));
            // Più tardi skips the welcome, and CONFERMA answers the home's changed-terms popup
            // before the parents' icon is tapped.
            device.TapOn("Più tardi");
            device.On(Page("HomePrev", idiom));
            device.TapOn("CONFERMA");
            device.TapOn("parents.png");
            // Creates the parents' PIN 1234, which the later tests type to enter the parent area
            // again.
            device.TypeInto("Crea il tuo PIN", "1234");
            device.TapOn("Salva");
            device.On(Page("ProfileManage", idiom));
            return device;
        }

        /// <summary>From the kid launcher's info: the app chosen as the home app, "Always".</summary>
        private static void ChooseKidLauncher(VirtualDevice device, string idiom)
        {
            // Confirms the info. Then, in Android's home-app chooser, it picks the app and Always,
            // which is expected to make the app the default home and come back on the welcome
            // page.
            device.TapOn("Ho capito");
            Assert.Contains("-- dialog: Select a home app", device.Show());
            device.TapOn("Kid Launcher");
            device.TapOn("Always");
            device.On(Page("Welcome", idiom));
        }

        /// <summary>The package the device's home key opens, as its package manager resolves it.</summary>
        private static string Home(VirtualDevice device)
        {
            // The Intent type is taken from the device's loaded types and used through dynamic, so
            // the query runs on that device's package manager. ActionMain with CategoryHome is the
            // intent the home key sends.
            dynamic home = Activator.CreateInstance(device.TypeOf("Android.Content.Intent"), Intent.ActionMain);
            home.AddCategory(Intent.CategoryHome);
            return device.Thread.PackageManager.ResolveActivity(home, 0).ActivityInfo.PackageName;
        }

        /// <summary>
        /// Types text into the gate's entry through the device's type command, addressed by the
        /// entry's element number, and returns the screen after typing.
        /// </summary>
        private static string Answer(VirtualDevice device, string text)
            => device.Run("type " + device.Element("\"", "entry").Number + " " + text);

        /// <summary>The result of the operation the parental gate shows.</summary>
        private static int Result(VirtualDevice device)
        {
            // Reads a gate line such as "label: 7 x 3 =" and computes it: 7 x 3 gives 21, 7 - 3
            // gives 4 and 7 + 3 gives 10.
            var operation = Regex.Match(device.Show(), @"label: (\d+) ([-+x]) (\d+) =");
            Assert.True(operation.Success, device.Show());
            int a = int.Parse(operation.Groups[1].Value), b = int.Parse(operation.Groups[3].Value);
            return operation.Groups[2].Value == "+" ? a + b : operation.Groups[2].Value == "-" ? a - b : a * b;
        }

        private static void PassGate(VirtualDevice device)
        {
            Answer(device, Result(device).ToString());
            device.TapOn("Continua");
        }

        [Fact]
        public void AnIdentifiedUserSubscribesPastTheParentalGateUnpaidUntilTheOperatorCharges()
        {
            string data, account;
            using (var device = Identified("tablet", out account))
            {
                data = device.DataFolder;
                device.TapOn("Abbonamento settimanale");
                // The weekly plan goes through the gate, then Avanti and Abbonati. The account
                // stays INACTIVE until the test marks it paid, and then the next start on the same
                // data shows the welcome.
                PassGate(device);
                device.TapOn("Avanti");
                device.TapOn("Abbonati");

                Assert.Contains(NotPaid, device.Show());
                Assert.Equal("INACTIVE", (string)api.State.GetAccount(account)["serviceStatus"]);
            }
            api.State.MarkPaid(account);
            Assert.Equal("WEEKLY", (string)api.State.GetAccount(account)["serviceCode"]);
            using (var device = AppSteps.Started("tablet", data))
                device.On("WelcomePage");
        }

        [Fact]
        public void WithoutAnAccountTheSubscriptionAsksForTheNumberAndTheSmsCode()
        {
            using (var device = AppSteps.Started("phone"))
            {
                device.PassDisclaimer("phone");
                device.On("HomePrevMobilePage");
                device.TapOn("close.png");
                device.TapOn("DIVENTIAMO AMICI");
                device.On("InAppSubscriptionMobilePage");
                device.TapOn("Abbonamento mensile");
                device.TapOn("Avanti");
                // With no account, Avanti first checks the number field: empty, then five digits,
                // then a fresh number, after which the code step opens.
                Assert.Contains("label: " + Constants.INSERT_MOBILE_NUMBER_ERROR + "\n", device.Show());
                device.TypeInto("numero di telefono", "34712");
                device.TapOn("Avanti");
                Assert.Contains("label: " + Constants.INVALID_MOBILE_NUMBER_ERROR + "\n", device.Show());
                var number = api.NewNumber();
                device.TypeInto("numero di telefono", number);
                device.TapOn("Avanti");
                device.TypeInto("Inserisci il codice", api.SmsCode("0039" + number));
                device.TapOn("Abbonati");

                Assert.Contains(NotPaid, device.Show());
                // The account was created on the server by the code step, so its ID is looked up
                // by number.
                Assert.Equal("INACTIVE", (string)api.State.GetAccount(api.State.AccountIdOf("0039" + number))["serviceStatus"]);
            }
        }

        [Fact]
        public void ANumberWhoseAccountIsPaidIsWelcomedInsteadOfCharged()
        {
            var number = api.NewNumber();
            // Identifies the number and marks it paid directly on the server before the app runs.
            // The app therefore meets a paid account at Abbonati and is expected to welcome the
            // user instead of charging.
            api.State.SendOtp("0039" + number);
            api.State.CheckOtp("0039" + number, api.SmsCode("0039" + number));
            api.State.MarkPaid(api.State.AccountIdOf("0039" + number));
            using (var device = AppSteps.Started("phone"))
            {
                device.PassDisclaimer("phone");
                device.On("HomePrevMobilePage");
                device.TapOn("close.png");
                device.TapOn("DIVENTIAMO AMICI");
                device.TapOn("Abbonamento mensile");
                device.TypeInto("numero di telefono", number);
                device.TapOn("Avanti");
                device.TypeInto("Inserisci il codice", api.SmsCode("0039" + number));
                device.TapOn("Abbonati");

                device.On("WelcomeMobilePage");
            }
        }

        [Fact]
        public void TheParentalGateWantsTheResultAndGivesANewOperationAfterThreeWrongOnes()
        {
            using (var device = Identified("phone", out _))
            {
                device.TapOn("Abbonamento mensile");
                // Continua with an empty entry, then a typed "*", checks the gate's first two
                // messages.
                device.TapOn("Continua");
                Assert.Contains("label: " + Constants.PARENTALGATE_ERROR_VOIDRESULT, device.Show());
                Answer(device, "*");
                Assert.Contains("label: " + Constants.PARENTALGATE_FORMAT_ERROR, device.Show());
                // A letter typed over the digits is taken back.
                Answer(device, "12");
                Assert.Contains("entry: \"12\"", Answer(device, "a"));
                // The result plus one is wrong for any operation. The same wrong answer is given
                // three times: the first two show the result error, and the third shows the
                // three-times message with a new operation, which PassGate then solves.
                var wrong = (Result(device) + 1).ToString();
                for (var attempt = 1; attempt <= 2; attempt++)
                {
                    Answer(device, wrong);
                    device.TapOn("Continua");
                    Assert.Contains("label: " + Constants.PARENTALGATE_ERROR_RESULT, device.Show());
                }
                Answer(device, wrong);
                device.TapOn("Continua");
                Assert.Contains("label: " + Constants.PARENTALGATE_ERROR_3TIME, device.Show());
                PassGate(device);

                var shown = device.Show();
                Assert.Contains("[AndroidPopUpSubscriptionMobilePage]", shown);
                Assert.DoesNotContain("[ParentalGate]", shown);
            }
        }

        [Fact]
        public void TheParentDeactivatesTheSubscriptionAndTheServerEndsIt()
        {
            using (var device = InParentArea("tablet", out var account))
            {
                device.TapOn("Disattiva abbonamento");
                device.TapOn("[Disattiva]");
                Assert.Contains("label: Il tuo abbonamento è stato disattivato.", device.Show());
                Assert.Equal("INACTIVE", (string)api.State.GetAccount(account)["serviceStatus"]);
                device.TapOn("close.png");

                Assert.Contains("[DIVENTIAMO AMICI]", device.On("HomePrevPage"));
            }
        }

        [Fact]
        public void ADeactivationTheServerRefusesShowsItsMessage()
        {
            using (var device = InParentArea("phone", out var account))
            {
                // Ends the subscription on the server without the app knowing, so the app's
                // deactivation request is expected to be refused with the server's message.
                api.State.EndSubscription(account);
                device.TapOn("Disattiva abbonamento");
                device.TapOn("[Disattiva]");

                Assert.Contains("label: Nessun abbonamento attivo", device.Show());
            }
        }

        [Fact]
        public void TheGuideShownAfterWelcomeLeadsToTheParentArea()
        {
            using (var device = AppSteps.Started("phone", Paid("phone", out _)))
            {
                device.On("WelcomeMobilePage");
                device.TapOn("Crea profilo");
                // On the first welcome, Crea profilo leads to the guide, whose button is expected
                // to open PIN registration.
                Assert.Contains("label: Con la modalità bambino il telefono mostra solo EvriNia.", device.On("TutorialPreMobilePage"));
                device.TapOn("VAI ALL'AREA DEI GRANDI");

                device.On("PinRegisterationMobilePage");
            }
        }

        [Fact]
        public void TheKidLauncherIsTurnedOnFromTheParentAreaAndOffAgain()
        {
            using (var device = InParentArea("tablet", out _))
            {
                device.TapOn("Attiva la modalità bambino");
                ChooseKidLauncher(device, "tablet");

                // After Always, the home intent is expected to resolve to the app's package, and
                // pausing leaves the app as the home screen. Once the mode is turned off, the
                // default launcher is home again and pausing sends the app to the background.
                Assert.Equal("it.velbenix.ralsarex", Home(device));
                Assert.Equal("the app is the home screen", device.Pause());
                device.TapOn("Più tardi");
                device.TapOn("parents.png");
                device.TypeInto("Inserisci il tuo PIN", "1234");
                device.On("ProfileManagePage");
                device.TapOn("Disattiva la modalità bambino");

                device.On("WelcomePage");
                Assert.Equal("com.android.launcher3", Home(device));
                Assert.Equal("the app is in the background", device.Pause());
            }
        }

        [Fact]
        public void OnAPhoneInKidLauncherModeDeactivatingTheSubscriptionTurnsTheLauncherOff()
        {
            using (var device = InParentArea("phone", out var account))
            {
                // On the phone, the kid-launcher switch is reached through the guide.
                device.TapOn("Guida");
                device.On("TutorialPreMobilePage");
                device.TapOn("Attiva la modalità bambino");
                ChooseKidLauncher(device, "phone");
                device.TapOn("Più tardi");
                device.TapOn("parents.png");
                device.TypeInto("Inserisci il tuo PIN", "1234");
                device.On("ProfileManageMobilePage");
                device.TapOn("Disattiva abbonamento");
                device.TapOn("[Disattiva]");
                device.TapOn("close.png");

                device.On("HomePrevMobilePage");
                Assert.Equal("INACTIVE", (string)api.State.GetAccount(account)["serviceStatus"]);
                // Deactivating the subscription is expected to give the home back to the default
                // launcher as well.
                Assert.Equal("com.android.launcher3", Home(device));
            }
        }

        /// <summary>
        /// The kid launcher turned on (on the phone from the guide), then the app started again in
        /// airplane mode: the offline overlay offers to leave the launcher; leaving ends the app.
        /// </summary>
        private void LeaveKidLauncherOffline(string idiom, System.Action<VirtualDevice> leave)
        {
            string data;
            using (var device = InParentArea(idiom, out _))
            {
                if (idiom == "phone")
                    device.TapOn("Guida");
                device.TapOn("Attiva la modalità bambino");
                ChooseKidLauncher(device, idiom);
                data = device.DataFolder;
            }
            // A new device on the same data folder, used instead of AppSteps.Started so that
            // airplane mode can be set before Launch.
            using (var device = new VirtualDevice(idiom, data))
            {
                // The device is in airplane mode when the app starts again.
                device.Airplane(true);
                device.Launch();
                Assert.Contains("label: Sei offline!", device.On(Page("ExtendedSplash", idiom)));
                device.TapOn("DISABILITA SICUREZZA");
                leave(device);

                Assert.Equal("(the app's process has ended)\n", device.Show());
                Assert.Equal("com.android.launcher3", Home(device));
                // Reads the app's default shared preferences by reflection on the device's types.
                // The default passed to GetBoolean is true, so the check passes only if
                // pref_kiosk_mode was saved as false.
                var preferences = device.TypeOf("Android.Preferences.PreferenceManager").GetMethod("GetDefaultSharedPreferences").Invoke(null, new object[] { device.Thread.Application });
                Assert.False((bool)device.TypeOf("Android.Content.ISharedPreferences").GetMethod("GetBoolean").Invoke(preferences, new object[] { "pref_kiosk_mode", true }));
            }
        }

        [Fact]
        public void OfflineInKidLauncherModeTheParentsPinTurnsTheLauncherOffAndQuits()
        {
            LeaveKidLauncherOffline("tablet", device =>
            {
                // A wrong PIN first, which must show Pin Errato, then the PIN that InParentArea
                // created.
                device.TypeInto("Inserisci il tuo PIN", "4321");
                device.TapOn("CONFERMA");
                Assert.Contains("label: Pin Errato", device.Show());
                device.TypeInto("Inserisci il tuo PIN", "1234");
                device.TapOn("CONFERMA");
            });
        }

        [Fact]
        public void OfflineInKidLauncherModeAForgottenPinGivesWayToTheParentalGate()
        {
            LeaveKidLauncherOffline("phone", device =>
            {
                device.TapOn("PIN DIMENTICATO?");
                // Offline the server's labels never came, so the gate's button shows no text.
                Answer(device, Result(device).ToString());
                // The button is found by its empty text and by the element kind "button".
                device.TapOn("[]", "button");
            });
        }
    }
}
