/*
 * Stores and retrieves app data on the device: image bytes and JSON text as files in the Personal
 * special folder, single values in SecureStorage, account properties through the Xamarin.Auth
 * AccountStore, a first-launch flag in default shared preferences, and a fixed list of tutorial
 * pages chosen by device type. Every file path joins that folder with the given name, with .jpg
 * appended only by SaveText and LoadText. FileExists, LoadJson, DeleteJson and SaveSearchJson all
 * check existence through CreatePathToFile, which builds the same path as the save methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Provider;
using EvriNia.Droid.DependencyServices;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels;
using Xamarin.Auth;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(SaveAndLoad))]
namespace EvriNia.Droid.DependencyServices
{
    public class SaveAndLoad : ISaveAndLoad
    {
        /// <summary>
        /// Writes the bytes to the name plus .jpg, replacing any existing file; any exception,
        /// including one from a null array, is swallowed, so the caller gets no sign of failure.
        /// </summary>
        public void SaveText(string filename, byte[] imagebyte)
        {
            try
            {
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string s = filename + ".jpg";
                string localFilename = System.IO.Path.Combine(documentsPath, s);

                File.WriteAllBytes(localFilename, imagebyte);
                // Reassigning the parameter only changes the local reference; the caller's array
                // is left as it was.
                imagebyte = new byte[0];
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Reads nothing: it returns the full path of the name plus .jpg whether or not the file
        /// exists. To test that file with FileExists, pass the name including .jpg, since
        /// FileExists adds no extension.
        /// </summary>
        public string LoadText(string filename)
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string s = filename + ".jpg";
            string localFilename = System.IO.Path.Combine(documentsPath, s);

            return localFilename;
        }
        /// <summary>
        /// userName and SERVICE_ID select the single account record used by SetAccountInfo and
        /// LoadAccountInfo; userName is also the non-empty value the SecureStorage guards test.
        /// </summary>
        static string userName = "RALSAREX";

        static string SERVICE_ID = "it.velbenix.ralsarex";

        public bool FileExists(string filename)
        {
            return File.Exists(CreatePathToFile(filename));
        }

        /// <summary>
        /// Joins the Personal folder with filename as given, adding no extension; a rooted filename
        /// makes Path.Combine return filename itself.
        /// </summary>
        public string CreatePathToFile(string filename)
        {
            var documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return System.IO.Path.Combine(documentsPath, filename);
        }

        /// <summary>
        /// Creates or overwrites the file in one call.
        /// </summary>
        public void SaveJson(string filename, string content)
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string localFilename = System.IO.Path.Combine(documentsPath, filename);
            System.IO.File.WriteAllText(localFilename, content);
        }
        /// <summary>
        /// Deletes an existing file first and then writes it, so the resulting file matches what
        /// SaveJson produces.
        /// </summary>
        public void SaveSearchJson(string filename, string content)
        {
            if (FileExists(filename))
            {
                //cancello il file post che è nel file system
                DeleteJson(filename);               
            }
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string localFilename = System.IO.Path.Combine(documentsPath, filename);
            System.IO.File.WriteAllText(localFilename, content);
        }


        /// <summary>
        /// Returns an empty string when the file is missing, so callers cannot tell a missing file
        /// from an empty one.
        /// </summary>
        public string LoadJson(string filename)
        {
            string content = string.Empty;
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string localFilename = System.IO.Path.Combine(documentsPath, filename);
            if (FileExists(filename))
            {
                content = System.IO.File.ReadAllText(localFilename);
            }
            return content;
        }

        /// <summary>
        /// A missing file is ignored, so repeated calls on the same name do nothing after the
        /// first.
        /// </summary>
        public void DeleteJson(string filename)
        {
            string content = string.Empty;
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string localFilename = System.IO.Path.Combine(documentsPath, filename);
            if (FileExists(filename))
            {
                System.IO.File.Delete(localFilename);
            }
        }


        /// <summary>
        /// Builds five pages: tablets get the step0N1.png images, every other device type the
        /// MobileStep0N1.png images, while descriptions and the indicators Picture1 to Picture5
        /// match and titles differ only in the case of the first. A new list is built on each call.
        /// </summary>
        public List<TutorialModel> LoadTutorialData()
        {
            List<TutorialModel> tutorialPages = new List<TutorialModel>();

            if (DAL.Models.ApplicationContext.DeviceType == DAL.Models.ApplicationContext.DeviceStyle.Tablet)
            {
                var page = new List<TutorialModel>() {
                new TutorialModel { Title = "step 1",Description="Accedi alle impostazioni del dispositivo", ImageSource = "step011.png",PageIndicators="Picture1.png" },
                new TutorialModel { Title = "Step 2",Description="Creazione di profilo sicuro", ImageSource = "step021.png",PageIndicators="Picture2.png" },
                new TutorialModel { Title = "Step 3",Description="Seleziona le app sicure", ImageSource = "step031.png",PageIndicators="Picture3.png" },
                new TutorialModel { Title = "Step 4",Description="Dai un nome al tuo nuovo profilo", ImageSource = "step041.png",PageIndicators="Picture4.png" },
                new TutorialModel { Title = "Step 5",Description="Uso del nuovo profilo", ImageSource = "step051.png",PageIndicators="Picture5.png" }
                };
                tutorialPages = page;
            }
            else
            {
                var page = new List<TutorialModel>() {
                new TutorialModel { Title = "Step 1",Description="Accedi alle impostazioni del dispositivo", ImageSource = "MobileStep011.png",PageIndicators="Picture1.png" },
                new TutorialModel { Title = "Step 2",Description="Creazione di profilo sicuro", ImageSource = "MobileStep021.png" ,PageIndicators="Picture2.png"},
                new TutorialModel { Title = "Step 3",Description="Seleziona le app sicure", ImageSource = "MobileStep031.png",PageIndicators="Picture3.png" },
                new TutorialModel { Title = "Step 4",Description="Dai un nome al tuo nuovo profilo", ImageSource = "MobileStep041.png",PageIndicators="Picture4.png" },
                new TutorialModel { Title = "Step 5",Description="Uso del nuovo profilo", ImageSource = "MobileStep051.png",PageIndicators="Picture5.png" }
                };

                tutorialPages = page;
            }
            return tutorialPages;
        }
        /// <summary>
        /// Upserts the upper-cased key into the properties of the account named by userName under
        /// SERVICE_ID: an existing account gets the value set or replaced, otherwise a new account
        /// is created holding it. Empty or whitespace values are skipped. SaveAsync is not awaited,
        /// so the method returns before the store is written and save errors are not seen here.
        /// </summary>
        private void SetAccountInfo(string key, string value)
        {
            if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(value))
            {
                Account account = AccountStore.Create().FindAccountsForService(SERVICE_ID).FirstOrDefault(a => a.Username == userName);
                if (account != null)
                {
                    account.Properties[key.ToUpper()] = value;
                    AccountStore.Create().SaveAsync(account, SERVICE_ID);
                }
                else
                {
                    account = new Account { Username = userName };
                    account.Properties.Add(key.ToUpper(), value);
                    AccountStore.Create().SaveAsync(account, SERVICE_ID);
                }
            }
        }
        /// <summary>
        /// Reads the upper-cased key from that account, or returns an empty string when no such
        /// account exists.
        /// </summary>
        private string LoadAccountInfo(string key)
        {
            Account account = AccountStore.Create().FindAccountsForService(SERVICE_ID).FirstOrDefault(a => a.Username == userName);
            if (account != null)
            {
                return account.Properties[key.ToUpper()].ToString();
            }
            return "";
        }
        /// <summary>
        /// Empty or whitespace values are skipped, leaving any earlier value for that key in place.
        /// The SetAsync task is not awaited, so the write may finish after return and a failure is
        /// not observed.
        /// </summary>
        public void SaveJsonToAccountInfo(string key, string value)
        {
            if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(value))
            {
                SecureStorage.SetAsync(key, value);
            }
        }

        /// <summary>
        /// The await orders the write inside this method, but as async void it cannot be awaited by
        /// callers and its exception does not reach them.
        /// </summary>
        public async void SaveJsonToAccountInfoAsync(string key, string value)
        {
            if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(value))
            {
                await SecureStorage.SetAsync(key, value);
            }
        }

        /// <summary>
        /// Blocks on Result until SecureStorage answers, and returns null when nothing is stored
        /// under key.
        /// </summary>
        public string LoadJsonFromAccountInfo(string key)
        {
            Task<string> idToken = SecureStorage.GetAsync(key);

            return idToken.Result;
        }

        /// <summary>
        /// Returns true once until app data is cleared: the first call finds HasLaunchedOnce
        /// missing, read as false, stores true and reports true; each later call reads true and
        /// returns false, so only one caller sees true.
        /// </summary>
        public bool IsFirstLaunch()
        {
            var prefs = global::Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(global::Xamarin.Forms.Forms.Context);

            Boolean hasLaunchedOnce = prefs.GetBoolean("HasLaunchedOnce", false);

            if (!hasLaunchedOnce)
            {
                var prefsEditor = prefs.Edit();

                prefsEditor.PutBoolean("HasLaunchedOnce", true);

                prefsEditor.Apply();

                return true;
            }
            return false;
        }
    }
}
