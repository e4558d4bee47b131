/*
 * Persists app data as files through the platform ISaveAndLoad service, which is resolved from
 * DependencyService on every call. Objects are serialized to JSON with Json.NET. The launch
 * context goes to "AppLaunchData.json" through the account-info methods, usage times go to
 * "UsesTimeData.json", and search results go to one file per profile named from
 * Constants.SEARCH_DATA. Most methods swallow exceptions and report failure as false, a default
 * object or null instead of throwing.
 */
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace EvriNia.ServiceImplemetation
{
    public class SaveAndLoadService
    {
        public bool SaveImageByte(byte[] imagebyte, string profileImageFileName)
        {
            // Reports true whenever SaveText returns. The method has no catch, so a platform error
            // reaches the caller instead of producing false.
            bool isSaveSuccssfully = true;
            DependencyService.Get<ISaveAndLoad>().SaveText(profileImageFileName, imagebyte);
            return isSaveSuccssfully;
        }

        public string LoadImageByte(string profileImageFileName)
        {
            try
            {
                // Any load error gives null.
                return DependencyService.Get<ISaveAndLoad>().LoadText(profileImageFileName);
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        //save json for login with pin Authentication
        public bool SaveJsonAsync(ApplicationContext data)
        {
            // Becomes true only after serialization and the save call both finish without
            // throwing.
            bool result = false;
            try
            {
                string json = JsonConvert.SerializeObject(data);
                DependencyService.Get<ISaveAndLoad>().SaveJsonToAccountInfoAsync("AppLaunchData.json", json);
                result = true;
            }
            catch (Exception ex)
            {

            }
            return result;
        }

        //load json for login with pin Authentication
        public async Task<ApplicationContext> LoadJsonAsync()
        {
            // The fresh context is returned if loading or parsing throws. If parsing succeeds but
            // yields null, data is overwritten with null. Nothing here is awaited, so the method
            // runs synchronously and returns an already completed task.
            ApplicationContext data = new ApplicationContext();
            string json = string.Empty;

            try
            {
                json = DependencyService.Get<ISaveAndLoad>().LoadJsonFromAccountInfo("AppLaunchData.json");
                data = JsonConvert.DeserializeObject<ApplicationContext>(json);
            }
            catch (Exception ex)
            {

            }
            return data;
        }

        //save json for usage time
        public bool SaveUsesTimeJsonAsync(Dictionary<string, UsageDetails> data)
        {
            // The whole dictionary is serialized as one JSON object keyed by its strings; failure
            // gives false.
            bool result = false;
            try
            {
                string json = JsonConvert.SerializeObject(data);
                DependencyService.Get<ISaveAndLoad>().SaveJson("UsesTimeData.json", json);
                result = true;
            }
            catch (Exception ex)
            {

            }
            return result;
        }

        //delete json for usage time
        public bool DeleteUsesTimeJsonAsync()
        {
            // False when the delete call throws.
            bool result = false;
            try
            {
                DependencyService.Get<ISaveAndLoad>().DeleteJson("UsesTimeData.json");
                result = true;
            }
            catch (Exception ex)
            {

            }
            return result;
        }

        //load json for usage time
        public Dictionary<string, UsageDetails> LoadUsesTimeJsonAsync()
        {
            // Same fallback as the launch data: an empty dictionary on exception, or null if the
            // parse itself yields null.
            Dictionary<string, UsageDetails> data = new Dictionary<string, UsageDetails>();
            string json = string.Empty;

            try
            {
                json = DependencyService.Get<ISaveAndLoad>().LoadJson("UsesTimeData.json");
                data = JsonConvert.DeserializeObject<Dictionary<string, UsageDetails>>(json);
            }
            catch (Exception ex)
            {

            }
            return data;
        }

        //load tutorial data
        public List<TutorialModel> LoadTutorialDataAsync()
        {
            // No catch here; errors from LoadTutorialData propagate.
            return DependencyService.Get<ISaveAndLoad>().LoadTutorialData();
        }

        public void SaveSearchJsonAsync(string json,int? profileId)
        {
            try
            {
                // Example: profileId 7 gives Constants.SEARCH_DATA + "7.json". A null profileId
                // concatenates as empty and gives Constants.SEARCH_DATA + ".json". Failures are
                // swallowed silently.
                string jsonName = Constants.SEARCH_DATA+ profileId+".json";
                DependencyService.Get<ISaveAndLoad>().SaveSearchJson(jsonName, json);
            }
            catch (Exception ex)
            {

            }

        }

        public SearchJsonValues LoadSearchData(int? profileId)
        {
            try
            {
                SearchJsonValues searchedJsonData = new SearchJsonValues();
                // Reads the same per-profile file that SaveSearchJsonAsync writes and parses it as
                // SearchJsonValues; any error gives null.
                string jsonName = Constants.SEARCH_DATA + profileId + ".json";
                return JsonConvert.DeserializeObject<SearchJsonValues>(DependencyService.Get<ISaveAndLoad>().LoadJson(jsonName));
            }
            catch (Exception ex)
            {

            }
            return null;
        }

        public List<EvriNia.DAL.Models.Content> LoadMobileSearchData(int? profileId)
        {
            try
            {
                SearchMobileJsonValues searchedJsonData = new SearchMobileJsonValues();
                // Uses the same file name as LoadSearchData, but parses it as
                // SearchMobileJsonValues and returns only its searchMobileResults list.
                string jsonName = Constants.SEARCH_DATA + profileId + ".json";
                var reult= DependencyService.Get<ISaveAndLoad>().LoadJson(jsonName);
                // Empty content returns null without parsing, and any load or parse error also
                // ends in null.
                if(reult!=""|| reult != string.Empty)
                return JsonConvert.DeserializeObject<SearchMobileJsonValues>(reult).searchMobileResults;
                else
                    return null;
            }
            catch (Exception ex)
            {
            }
            return null;
        }

    }
}
