using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Prism.Commands;
using Prism.Navigation;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Last step of the profile wizard. It collects profile fields passed in by navigation, lets
    /// the user pick a daily play time, posts the profile to the backend, stores it locally and
    /// sends analytics.
    /// </summary>
    public class SetTimeLimitPageViewModel : BaseViewModel
    {
        public INavigationService _navigationService;
        private int seekProgress;
        private bool isDefaultProfile;
        private int widthRequest;
        private int heightRequest;
        private bool isVisible;
        /// <summary>
        /// Guards CompleteProfile against double taps. It is set before the await and reset when
        /// the post does not succeed or an exception reaches CompleteProfile's catch.
        /// </summary>
        private bool eventFired;
        private string ProfileImage;
        private string gender;

        private IVisualStudioAppCenterService AzureService { get; set; }

        /// <summary>
        /// Get/Set the value to seek progress bar
        /// </summary>
        public int SeekProgress
        {
            get { return seekProgress; }
            set { this.SetProperty(ref seekProgress, value); }
        }

        /// <summary>
        /// / Get/Set the value is Default Profile true or false
        /// </summary>
        public bool IsDefaultProfile
        {
            get
            {
                return isDefaultProfile;
            }

            set
            {
                this.SetProperty(ref isDefaultProfile, value);
            }
        }
        /// <summary>
        ///  Get the Dependecy Service to perform the API calls
        /// </summary>
        [Dependency]
        public ITelecomVASAPI DataService { get; set; }
        /// <summary>
        /// This contains the Information for the Profile Object
        /// </summary>
        public Profile ProfileObj { get; set; }
        /// <summary>
        /// This is the Profile Model object
        /// </summary>
        public ProfileModel ProfileModelObj { get; set; }
        /// <summary>
        /// This is the Save And Load Service Object
        /// </summary>
        public SaveAndLoadService SaveAndLoadServiceObj { get; set; }
        public string profileImageFileName { get; set; }


        /// <summary>
        /// This is the Request Height for the Image
        /// </summary>
        public int HeightRequest
        {
            get
            {
                return heightRequest;
            }

            set
            {
                this.SetProperty(ref heightRequest, value);
            }
        }
        /// <summary>
        /// This is the Width Request for the Image
        /// </summary>
        public int WidthRequest
        {
            get
            {
                return widthRequest;
            }

            set
            {
                this.SetProperty(ref widthRequest, value);
            }
        }

        /// <summary>
        /// Is the default button is visible
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }

            set
            {
                this.SetProperty(ref isVisible, value);
            }
        }

        public bool EventFired
        {
            get
            {
                return eventFired;
            }

            set
            {
                eventFired = value;
            }
        }

        public string Gender
        {
            get
            {
                return gender;
            }

            set
            {
                gender = value;
            }
        }
        /// <summary>
        /// Get/Set the command for the complete profile button
        /// </summary>
        public DelegateCommand CompleteProfileCommand { get; set; }
        /// <summary>
        /// Get/Set the command for the not now button
        /// </summary>
        public DelegateCommand NotNowCommand { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="navigationService">The navigation service for navigating between the pages and passing the parameters</param>
        public SetTimeLimitPageViewModel(INavigationService navigationService, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            _navigationService = navigationService;
            CompleteProfileCommand = new DelegateCommand(CompleteProfile);
            NotNowCommand = new DelegateCommand(NotNow);
            ProfileObj = new Profile();
            ProfileModelObj = new ProfileModel();
            AzureService = azureService;
            HeightRequest = 0;
            WidthRequest = 0;
            IsVisible = false;
            // The slider starts at 4, and OnNavigatedTo sets 4 again, so each visit to the page
            // begins at that value.
            SeekProgress = 4;
        }

        /// <summary>
        /// Command implementaion for back push button - Go back to previous page
        /// </summary>
        public void GoBack()
        {
            if (_navigationService != null)
            {
                _navigationService.GoBack();
            }
        }

        /// <summary>
        /// Command implementaion for Complete Profile Button
        /// Post the results to the backend and navigate to the Next Page.
        /// </summary>
        public async void CompleteProfile()
        {
            SaveAndLoadServiceObj = new SaveAndLoadService();
            try
            {
                // All three conditions must hold. A second tap while the post is running does
                // nothing, a zero play time is never posted, and a null ProfileObj is skipped.
                if (!EventFired && SeekProgress != 0 && ProfileObj != null)
                {
                    EventFired = true;
                    // Dailyplaytime is copied from the slider before PostData, which reads it for
                    // the request.
                    ProfileObj.Dailyplaytime = SeekProgress;

                    // PostData catches its own exceptions and returns. A failed post clears
                    // EventFired and stops here, so the user can try again.
                    var postResult = await PostData();
                    if (postResult == null || postResult.Resultcode != "OK")
                    {
                        EventFired = false;
                        return;
                    }

                    //Navigate to the next page.
                    NavigateToPage(Constants.CREATESIBLINGPROFILE_PAGE, new NavigationParameters());

                    //To Track the Change Page Event
                    this.AzureService.SendReport(Constants.CHANGEPAGEEVENT, new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "PageId", Constants.WHOAREYOU},{ "EventType",Constants.CHANGEPAGEEVENT},{ "PreviousPageId", Constants.CREATEPROFILE }, { "Platform", Constants.Platform}
                    });

                    //To track for setting the limit action 
                    this.AzureService.SendReport(Constants.SETLIMIT, new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "PageId", "Set Profile Time"},
                        { "EventType", Constants.SETLIMIT }
                    });

                    // An empty or null age group is reported as "NONE", so the analytics property
                    // always has a value.
                    var ageGrp = !string.IsNullOrEmpty(this.ProfileObj.Agegroup) ? this.ProfileObj.Agegroup : "NONE";
                    //To track the total number of profile Created Event
                    this.AzureService.SendReport(Constants.PROFILECREATED, new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "PageId", Constants.CREATEPROFILE},{ "EventType",Constants.PROFILECREATED},{ "AgeGroup", ageGrp }
                    });

                    //To track the daily time limit that was set
                    ADBMobileService.TrackAction(Constants.LIMITEORE, new System.Collections.Generic.Dictionary<string, object>()
                    {
                        {"smartkid.limiteore", ProfileObj.Dailyplaytime.ToString()+" ore"}
                    }, AppContext);
                }
            }
            catch (Exception ex)
            {
                // Clearing the flag lets the user try again after an exception from the navigation
                // or reporting steps.
                EventFired = false;
                this.AzureService.SendError("Error", ex, new System.Collections.Generic.Dictionary<string, string>() {
                    { "Profile","Not Created"},{ "Error",ex.Message},{ "StackTrace",ex.StackTrace } });
            }
        }

        /// <summary>
        /// It post the data to the backend.
        /// </summary>
        /// <returns>Profile Model Object</returns>
        public async System.Threading.Tasks.Task<ProfileModel> PostData()
        {
            string profileName = string.Empty;
            try
            {
                //Converting it to the backend date format.
                string dobString = string.Empty;
                if (!string.IsNullOrEmpty(ProfileObj.Dob))
                {
                    // Convert.ToDateTime parses with the current culture. A Dob string that does
                    // not parse throws, and the outer catch then reports the post as failed.
                    dobString = Convert.ToDateTime(ProfileObj.Dob).ToString(Constants.DOB_FORMAT);
                }
                else
                {
                    dobString = string.Empty;
                }

                SaveAndLoadService saveAppContext = new SaveAndLoadService();

                #region Profile Name Convention
                // Capitalises only the first letter and lowercases the rest. For example, "mARIO
                // rossi" becomes "Mario rossi". An empty or null name is sent as an empty string.
                profileName = FormatProfileName(ProfileObj.Name);
                #endregion

                // Play time comes from the slider value set in CompleteProfile. Gender comes from
                // the page property, not from ProfileObj.
                ProfileModel postProfile = await DataService.Profile.PostAsync(AppContext.Id, profileName, ProfileObj.Agegroup, Convert.ToInt32(ProfileObj.Dailyplaytime), null, null, null, null, dobString, ProfileObj.FilterByAgeGroup, Gender, ProfileObj.FilterByGender);
                ProfileModelObj = postProfile;

                // A result is counted as success only when Resultcode is exactly "OK",
                // case-sensitive. A null Resultcode throws here and lands in the catch.
                if (ProfileModelObj != null && ProfileModelObj.Resultcode.Equals("OK"))
                {
                    ProfileObj = ProfileModelObj.Profile;
                    // The server's profile replaces the local one, so the image chosen earlier
                    // must be copied back onto it.
                    ProfileObj.Image = ProfileImage;
                    var profileList = AppContext.Profiles.ToList();
                    profileList.Add(ProfileObj);
                    // The list is copied, extended and assigned back instead of added to in place,
                    // so the Profiles setter runs with the new list.
                    AppContext.Profiles = profileList;
                    // Not awaited. The save runs in the background, and its failures are not
                    // caught here.
                    saveAppContext.SaveJsonAsync(AppContext);
                }
                else if (ProfileModelObj != null && !string.IsNullOrEmpty(ProfileModelObj.Message))
                {
                    this.AzureService.SendReport(Constants.CREATEPROFILE, new System.Collections.Generic.Dictionary<string, string>() {
                        { "Exception",this.ProfileModelObj.Message} }, ActivityType.ERROR);
                }
                #region App center related code

                // Runs for success and for failure alike. A null response throws here, and the
                // catch reports it as a backend KO.
                this.AzureService.SendBackendEvent(Constants.SETPAGELIMIT,
                        "Profile", this.ProfileModelObj.Resultcode, this.ProfileModelObj.Message);
                #endregion
            }
            catch (Exception ex)
            {
                //Send the POST API related exceptions to Appcenter
                this.AzureService.SendError(Constants.SETTIMELIMIT_PAGE, ex, new System.Collections.Generic.Dictionary<string, string>() {
                    { "Exception",ex.Message},{ "StackTrace",ex.StackTrace } });

                //Track the failed POST api call.
                this.AzureService.SendReport(Constants.BACKENDRESPONS, new System.Collections.Generic.Dictionary<string, string>()
                {
                    { "PageId", Constants.SETPAGELIMIT},
                    { "EventType", Constants.BACKENDRESPONS },
                    { "Status", "KO" },
                    { "ReturnCode", ex.Message },
                    { "System", "Backend" },
                    {"Functionality", "Profile" }
                });
            }

            // Returns the last assigned value. After an exception, this may be null or the
            // previous model.
            return ProfileModelObj;
        }

        /// <summary>
        /// Helper method to format the profile name.
        /// </summary>
        /// <param name="profileName">profilename</param>
        /// <returns></returns>
        private string FormatProfileName(string profileName)
        {
            if (string.IsNullOrEmpty(profileName))
            {
                return string.Empty;
            }

            // Example: "aNNA" becomes "Anna". A one-character name gives that character in upper
            // case, because Substring(1) is empty.
            return char.ToUpper(profileName[0]) + profileName.Substring(1).ToLower();
        }

        /// <summary>
        /// Command implementaion for Not Now Button
        /// </summary>
        public void NotNow()
        {
            try
            {
                // Clears the global new-profile flag before leaving, so other screens stop
                // treating the profile as new.
                Constants.IsNewProfile = false;
                _navigationService.GoBack();
            }
            catch (Exception)
            {

            }
        }

        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            AzureService.SendActivityReport("Profile-Creation-SetLimit",null, ActivityAction.STOP);
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            foreach (KeyValuePair<string, object> item in parameters)
            {
                // Order matters. The profileID entry replaces ProfileObj, and values applied
                // before it in the enumeration are lost. If no profile has that ID, ProfileObj
                // becomes null and the next field assignment throws.
                if (item.Key == "profileID" && item.Value != null)
                {
                    this.ProfileObj = AppContext.Profiles.FirstOrDefault(a => a.ID == Convert.ToInt32(item.Value));
                }
                if (item.Key == "ProfileImage" && item.Value != null)
                {
                    this.ProfileObj.Image = (string)item.Value;
                }
                // Unlike the other keys, Dob has no null check, so a null value throws
                // NullReferenceException.
                if (item.Key == "Dob")
                {
                    this.ProfileObj.Dob = item.Value.ToString();
                }
                if (item.Key == "Name" && item.Value != null)
                {
                    this.ProfileObj.Name = (string)item.Value;
                }
                if (item.Key == "AgeGroup" && item.Value != null)
                {
                    this.ProfileObj.Agegroup = (string)item.Value;
                }
                if (item.Key == "IsDefaultProfile" && item.Value != null)
                {
                    this.IsDefaultProfile = (bool)item.Value;
                }
                if (item.Key == "Image" && item.Value != null)
                {
                    // Stored apart from ProfileObj because PostData swaps in the server's profile
                    // and then restores the image from this field.
                    this.ProfileImage = (string)item.Value;
                }
                if (item.Key == "FilterByAgeGroup" && item.Value != null)
                {
                    this.ProfileObj.FilterByAgeGroup = (bool)item.Value;
                }
                if (item.Key == "Gender" && item.Value != null)
                {
                    this.Gender = (string)item.Value;
                }
                if (item.Key == "FilterByGender" && item.Value != null)
                {
                    this.ProfileObj.FilterByGender = (bool)item.Value;
                }
                // Runs once per parameter. With no parameters, the slider keeps the value it
                // already had.
                this.SeekProgress = 4;
            }

            // To track the "TimeLimit_Page" page activity.
            #region AppCenter related code
                    this.AzureService.SendReport(Constants.SETTIMELIMIT_PAGE, new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "PageId", Constants.SETTIMELIMIT_PAGE},{ "SessionID",Constants.SessionID},{ "Event_Type",Constants.SETTIMELIMIT_PAGE},{ "Line_type", Constants.LineType}
                    });
            #endregion

            var previousPage = string.Empty;
            if (parameters.ContainsKey(Constants.PREVIOUSPAGE))
            {
                previousPage = parameters[Constants.PREVIOUSPAGE].ToString();
            }
        }
    }
}
