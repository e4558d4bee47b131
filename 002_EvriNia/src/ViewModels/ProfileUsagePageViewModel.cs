/*
 * Shows one profile's weekly app usage and lets the user change its daily play time, edit it or
 * delete it. Navigation fills CurrentProfile from AppContext.Profiles and sets the slider from its
 * stored time, then starts a report fetch that rebuilds Details. Week commands move StartDate and
 * EndDate and fetch again. Leaving compares the slider with the stored time and with
 * Constants.TempSeekValue, and on a difference shows a popup whose buttons save, discard or stay.
 * Shared state lives in the static AppContext, Constants and Common.BackProfile, which the edit
 * page round trip relies on.
 */
using System;  
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Prism.Commands;
using Prism.Navigation;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using EvriNia.Views;
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Two groups of state are kept apart here: the displayed week and usage rows, and the profile
    /// being edited with its unsaved slider value. Most of the profile state is copied to and from
    /// statics rather than held only by this instance.
    /// </summary>
    public class ProfileUsagePageViewModel : BaseViewModel
    {
        #region PrivateMembers
        private bool overlayCaptureVisibility;
        private int seekProgress;
        private int widthRequest;
        private int heightRequest;
        private bool isVisible;
        /// <summary>
        /// Used directly for GoBack with the animated flag set, while other page changes go through
        /// the base class NavigateToPage.
        /// </summary>
        public INavigationService _navigationService;
        private int pSeekValue;
        private double opacityPrev;
        private double opacityNext;
        private bool isDefaultProfile;
        private bool isRunning;
        private bool isBtnVisible;
        private string profileImage;
        private ObservableCollection<WeeklyUsageDetails> details;
        /// <summary>
        /// Guards delete, edit and back against repeated taps while the first action is still
        /// running. Each of those methods sets it first, and OnNavigatedTo clears it again when the
        /// page is shown.
        /// </summary>
        private bool eventFired;
        private bool modifyPopUpVisible;
        private string profilename;
        private int profileid;
        private string usageDetailsDate;
        private string endDate;
        private string startDate;
        /// <summary>
        /// Created lazily by the ClickDelegate getter on first read, so every later read returns
        /// the same command instance.
        /// </summary>
        private DelegateCommand clickDelegate;
        /// <summary>
        /// Holds the most recent usage report from GetContent or GetContentSync. Its UsageData list
        /// drives both the real rows and the count of placeholder rows.
        /// </summary>
        public UsageDataReport report;
        #endregion
        #region PublicProperties
        /// <summary>
        /// The daily play time on the slider. UpdateProfile copies it into
        /// CurrentProfile.Dailyplaytime, and the back and close handlers compare it with the stored
        /// value to decide whether to prompt.
        /// </summary>
        public int SeekProgress
        {
            set
            {
                SetProperty(ref seekProgress, value);
            }
            get
            {
                return seekProgress;
            }
        }
        /// <summary>
        /// Also seeded from Dailyplaytime in OnNavigatedTo, but unlike SeekProgress it is not
        /// replaced by Constants.TempSeekValue when returning from the edit page.
        /// </summary>
        public int PSeekValue
        {
            set
            {
                SetProperty(ref pSeekValue, value);
            }
            get
            {
                return pSeekValue;
            }
        }
        private double OpacityPrev
        {
            get
            {
                return opacityPrev;
            }

            set
            {
                opacityPrev = value;
            }
        }
        private double OpacityNext
        {
            get
            {
                return opacityNext;
            }

            set
            {
                opacityNext = value;
            }
        }

        public bool IsDefaultProfile
        {
            get
            {
                return isDefaultProfile;
            }
            set
            {
                SetProperty(ref isDefaultProfile, value);
            }
        }
        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
            set
            {
                SetProperty(ref isRunning, value);
            }
        }
        /// <summary>
        /// Controls the profile action buttons. initializeData seeds it from
        /// AppContext.IsDefaultProfile, and OnNavigatedTo then replaces it using the loaded
        /// profile's IsDefault flag.
        /// </summary>
        public bool IsbtnVisible
        {
            get
            {
                return isBtnVisible;
            }
            set
            {
                SetProperty(ref isBtnVisible, value);
            }
        }
        public bool OverlayCaptureVisibility
        {
            get
            {
                return overlayCaptureVisibility;
            }
            set
            {
                SetProperty(ref overlayCaptureVisibility, value);
            }
        }
        public DelegateCommand DeleteProfile { get; set; }
        public DelegateCommand NavigateToModifyProfile { get; set; }
        public DelegateCommand NavigateBackCommand { get; set; }
        public DelegateCommand CloseProfileUsageCommand { get; set; }
        /// <summary>
        /// CompleteProfileCommand, BackProfileCommand and ModifyClose are the three answers to the
        /// unsaved changes popup: save then leave, leave without saving, or close the popup and
        /// stay.
        /// </summary>
        public DelegateCommand CompleteProfileCommand { get; set; }
        public DelegateCommand BackProfileCommand { get; set; }
        public DelegateCommand ModifyClose { get; set; }
        public DelegateCommand DateIncreaseCommand { get; set; }
        public DelegateCommand DateDecreaseCommand { get; set; }
        #endregion
        #region Unity
        /// <summary>
        /// Filled by Unity property injection because of this attribute. The constructor does not
        /// assign it, so it is set only once the container has built the instance.
        /// </summary>
        [Unity.Dependency]
        public ITelecomVASAPI DataService { get; set; }
        #endregion
        #region PublicMembers
        /// <summary>
        /// Starts as an empty Profile, so bindings have an object before navigation. OnNavigatedTo
        /// replaces it with the entry from AppContext.Profiles whose ID matches profileId.
        /// </summary>
        public Profile CurrentProfile
        {
            get
            {
                return _currentProfile;
            }
            set
            {
                SetProperty(ref _currentProfile, value);
            }
        }

        public string ProfileImage
        {
            get
            {
                return profileImage;
            }
            set
            {
                SetProperty(ref profileImage, value);
            }
        }

        /// <summary>
        /// Always replaced as a whole, never changed in place, so the view gets one change
        /// notification per rebuild instead of one per row.
        /// </summary>
        public ObservableCollection<WeeklyUsageDetails> Details
        {
            get
            {
                return details;
            }
            set
            {
                SetProperty(ref details, value);
            }
        }
        /// <summary>
        /// Telemetry sink for backend events, errors and page activity. It is assigned at the end
        /// of the constructor, after initializeData has already run.
        /// </summary>
        private IVisualStudioAppCenterService AzureService { get; set; }
        public int HeightRequest
        {
            get
            {
                return heightRequest;
            }
            set
            {
                SetProperty(ref heightRequest, value);
            }
        }
        public int WidthRequest
        {
            get
            {
                return widthRequest;
            }
            set
            {
                SetProperty(ref widthRequest, value);
            }
        }
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                SetProperty(ref isVisible, value);
            }
        }
        /// <summary>
        /// Unlike the other properties its setter raises no change notification, because the flag
        /// is only read by code and is not bound to the view.
        /// </summary>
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
        /// <summary>
        /// True while the unsaved play time popup is open. The back handlers close it when it is
        /// open instead of navigating.
        /// </summary>
        public bool ModifyPopUpVisible
        {
            get { return modifyPopUpVisible; }
            set { SetProperty(ref modifyPopUpVisible, value); }
        }
        public string ProfileName
        {
            get
            {
                return profilename;
            }
            set
            {
                SetProperty(ref profilename, value);
            }
        }
        /// <summary>
        /// The profile ID taken from navigation parameters. A value of 0 makes GetContent skip the
        /// report request and leaves Details unchanged.
        /// </summary>
        public int profileId
        {
            get { return profileid; }
            set { SetProperty(ref profileid, value); }
        }
        /// <summary>
        /// The label text for the displayed week. The first value carries a longer heading with a
        /// line break, while week changes write only the dal/al range.
        /// </summary>
        public string UsageDetailsDate
        {
            get
            {
                return usageDetailsDate;
            }
            set
            {
                SetProperty(ref usageDetailsDate, value);
            }
        }
        /// <summary>
        /// Stored in yyyy-MM-dd form. This is the form passed to the report request, and the week
        /// commands parse it back with Convert.ToDateTime.
        /// </summary>
        public string EndDate
        {
            get
            {
                return endDate;
            }
            set
            {
                SetProperty(ref endDate, value);
            }
        }

        public string StartDate
        {
            get
            {
                return startDate;
            }

            set
            {
                SetProperty(ref startDate, value);
            }
        }

        /// <summary>
        /// No setter is defined, so the lazily built command cannot be replaced from outside.
        /// </summary>
        public DelegateCommand ClickDelegate
        {
            get
            {
                if (clickDelegate == null)
                    clickDelegate = new DelegateCommand(OnProfileSelectionChanged);

                return clickDelegate;
            }
        }

        private void OnProfileSelectionChanged()
        {
        }
        #endregion
        #region ClassObject
        /// <summary>
        /// The _profile
        /// </summary>  
        Profile _currentProfile = new Profile();
        #endregion

        #region ConstructorMethod
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileUsagePageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="telecomVASAPI">The telecom vas API.</param>
        /// <param name="azureService">The app center service.</param>
        public ProfileUsagePageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            _navigationService = navigationService;
            DeleteProfile = new DelegateCommand(DeleteSelectedProfile);
            NavigateToModifyProfile = new DelegateCommand(NavigateModifyProfile);
            NavigateBackCommand = new DelegateCommand(NavigateBack);
            CloseProfileUsageCommand = new DelegateCommand(CloseProfileUsage);
            DateIncreaseCommand = new DelegateCommand(DateIncrease);
            DateDecreaseCommand = new DelegateCommand(DateDecrease);
            CompleteProfileCommand = new DelegateCommand(CompleteProfile);
            ModifyClose = new DelegateCommand(CloseModifyPopUp);
            BackProfileCommand = new DelegateCommand(RevertModifyProfile);
            // Runs before the flags below are set, so the placeholder rows and the week range
            // already exist when the view first binds.
            this.initializeData();
            HeightRequest = 0;
            WidthRequest = 0;
            IsVisible = false;
            // Starts true and is not cleared anywhere in this class.
            IsRunning = true;            
            AzureService = azureService;
        }
        #endregion
        /// <summary>
        /// Initializes the data.
        /// </summary>
        public void initializeData()
        {
            // The displayed week is seven days, from the computed Monday start W to W plus 6. The
            // week commands move it in steps of seven days within bounds counted from this same W.
            DateTime existingStartDate = DateTimeExtensions.StartOfWeek(DateTime.Now, DayOfWeek.Monday);
            DateTime existingEndDate = existingStartDate.AddDays(6);
            StartDate = existingStartDate.ToString("yyyy-MM-dd");
            EndDate = existingEndDate.ToString("yyyy-MM-dd");
            // The dd/MM values are used only for the label text. The yyyy-MM-dd values above are
            // the ones used by requests and date arithmetic.
            string startDate = existingStartDate.ToString("dd/MM");
            string endDate = existingEndDate.ToString("dd/MM");
            UsageDetailsDate = "Utilizzo dell’app \ndal " + startDate + " al " + @endDate;
            this.InizializeDetails();
            // This is a first value only. OnNavigatedTo sets the flag again from the loaded
            // profile.
            this.IsbtnVisible = !AppContext.IsDefaultProfile;
            OpacityNext = 0.5;
            OpacityPrev = 0;

        }
        /// <summary>
        /// Initializes the details.
        /// </summary>
        private void InizializeDetails()
        {
            // Builds the three N/A rows for audio, video and games. It fills the list at startup
            // and again whenever GetContent or GetContentSync fails.
            var details = new ObservableCollection<WeeklyUsageDetails>();
            WeeklyUsageDetails audio = new WeeklyUsageDetails { Name = Constants.AudioCheck, DayUsage = "N/A", NightUsage = "N/A", TotaleUsage = "N/A" };
            WeeklyUsageDetails video = new WeeklyUsageDetails { Name = Constants.VideoCheck, DayUsage = "N/A", NightUsage = "N/A", TotaleUsage = "N/A" };
            WeeklyUsageDetails games = new WeeklyUsageDetails { Name = Constants.GameCheck, DayUsage = "N/A", NightUsage = "N/A", TotaleUsage = "N/A" };
            details.Add(audio);
            details.Add(video);
            details.Add(games);
            // Sorts by Name with the same ordering GetContent uses, so placeholder and real rows
            // appear in the same order.
            details = new ObservableCollection<WeeklyUsageDetails>(details.OrderBy(i => i.Name));
            Details = details;

        }
        /// <summary>
        /// Completes the profile.
        /// </summary>
        public void CompleteProfile()
        {
            // UpdateProfile starts PostData without awaiting it. The popup closes and the page
            // goes back while the PUT may still be running, and a failure there is only logged.
            this.UpdateProfile();
            ModifyPopUpVisible = false;
            _navigationService.GoBack(null, null, true);
        }
        /// <summary>
        /// Closes the modify pop up.
        /// </summary>
        public void CloseModifyPopUp()
        {
            // Only closes the popup. The slider keeps its unsaved value, so the next back or close
            // shows the popup again.
            ModifyPopUpVisible = false;
        }
        /// <summary>
        /// Reverts the modify profile.
        /// </summary>
        public void RevertModifyProfile()
        {
            // Leaves without calling UpdateProfile, so the slider value is dropped and the stored
            // daily time stays as it was.
            ModifyPopUpVisible = false;
            _navigationService.GoBack(null, null, true);
        }
        /// <summary>
        /// Dates the decrease.
        /// </summary>
        public void DateDecrease()
        {
            // Steps back one week from the shown start. With W as the current week start, starts
            // go W-7, then W-14. W-21 fails the check because it is not strictly greater than
            // W-21, so at most two earlier weeks can be shown.
            DateTime newStartDate = DateTimeExtensions.StartOfWeek(Convert.ToDateTime(this.StartDate).AddDays(-7),DayOfWeek.Monday);
            DateTime newEndDate = newStartDate.AddDays(6);
            // The lower bound is computed from today each time, not from the shown week.
            DateTime existEndDate = DateTimeExtensions.StartOfWeek(DateTime.Now , DayOfWeek.Monday).AddDays(-21);   
            if (newStartDate > existEndDate)
            {
                StartDate = newStartDate.ToString("yyyy-MM-dd");
                EndDate = newEndDate.ToString("yyyy-MM-dd");
                string weekStartDate = newStartDate.ToString("dd/MM");
                string weekEndDate = newEndDate.ToString("dd/MM");
                UsageDetailsDate =  "dal " + weekStartDate + " al " + @weekEndDate;
                // The fetch is not awaited, so the command returns right away and Details updates
                // when the task finishes. The continuation runs only on a fault and does nothing.
                // GetContent catches its own exceptions, so failures show up as placeholder rows.
                this.GetContent().ContinueWith(task =>
                {
                    return;
                }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            }
        }
        /// <summary>
        /// Dates the increase.
        /// </summary>
        public void DateIncrease()
        {
            // Steps forward one week. The check newStartDate <= W lets the current week be reached
            // again but never passed, so from W itself the command does nothing.
            DateTime newStartDate = DateTimeExtensions.StartOfWeek(Convert.ToDateTime(this.StartDate).AddDays(7) , DayOfWeek.Monday);
            DateTime newEndDate = newStartDate.AddDays(6);
            // Today's week start is the upper bound, so future weeks are never requested.
            DateTime existsEndDate = DateTimeExtensions.StartOfWeek(DateTime.Now,DayOfWeek.Monday);
            if (newStartDate <= existsEndDate)
            {
                StartDate = newStartDate.ToString("yyyy-MM-dd");
                EndDate = newEndDate.ToString("yyyy-MM-dd");
                string weekStartDate = newStartDate.ToString("dd/MM");
                string weekEndDate = newEndDate.ToString("dd/MM");
                UsageDetailsDate = "dal " + weekStartDate + " al " + @weekEndDate;
                this.GetContent().ContinueWith(task =>
                {
                    return;
                }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            }
        }
        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <returns>
        /// System.Threading.Tasks.Task
        /// </returns>
        public async System.Threading.Tasks.Task GetContent()
        {
            try
            { 
                // Built fresh and assigned to Details only after all rows exist, so the view never
                // sees a half built list.
                ObservableCollection<WeeklyUsageDetails> list = new ObservableCollection<WeeklyUsageDetails>();
                // With no profile ID yet, nothing is requested and the current Details, usually
                // the placeholders, stay visible.
                if (this.profileId != 0)
                {
                    // Requests usage for the shown week using the account ID, profile ID and the
                    // yyyy-MM-dd bounds.
                    this.report = await this.DataService.Report.GetAsync(AppContext.Id, this.profileId, this.StartDate, this.EndDate);
                    // Logs the result code and message before the rows are parsed, so the event is
                    // sent even when parsing later fails and the placeholders are shown.
                    this.AzureService.SendBackendEvent(Constants.USAGEPROFILE, "Report", report.Resultcode, report.Message);
                    for (int i = 0; i < report.UsageData.Count; i++)
                    {
                       WeeklyUsageDetails weeklyUsageDetail = new WeeklyUsageDetails();
                       // Server names are lowercased here, and placeholder names use the constants
                       // as they are. The matching below compares in uppercase so both forms
                       // match.
                       weeklyUsageDetail.Name = report.UsageData[i].Name.ToString().ToLower();
                       // The Value calls assume the server always fills all three durations. A
                       // missing one throws and ends up in the catch below, which shows the
                       // placeholder rows.
                       TimeSpan dayTime = TimeSpan.FromSeconds((double)report.UsageData[i].DayUsage.Value);
                       TimeSpan nightTime = TimeSpan.FromSeconds((double)report.UsageData[i].NightUsage.Value);
                       TimeSpan totalTime = TimeSpan.FromSeconds((double)report.UsageData[i].TotaleUsage.Value);

                        // The hours shown are the total hours of the TimeSpan, so whole days are
                        // counted. For example, 93780 s is 1 day 2 h 3 min and displays as
                        // "26:03 ore".
                        weeklyUsageDetail.DayUsage = Math.Floor(Convert.ToDouble(dayTime.TotalHours)).ToString("00") +":"+ Math.Floor(Convert.ToDouble(dayTime.Minutes)).ToString("00") + " ore";
                        weeklyUsageDetail.NightUsage = Math.Floor(Convert.ToDouble(nightTime.TotalHours)).ToString("00") +":"+ Math.Floor(Convert.ToDouble(nightTime.Minutes)).ToString("00") + " ore";
                        weeklyUsageDetail.TotaleUsage = Math.Floor(Convert.ToDouble(totalTime.TotalHours)).ToString("00") +":"+ Math.Floor(Convert.ToDouble(totalTime.Minutes)).ToString("00") + " ore";
                        list.Add(weeklyUsageDetail);
                    }
                    //get missing values
                    if (report.UsageData.Count < 3)
                    {
                        // Fills in the kinds the server left out so that three rows are shown. For
                        // example, if only video comes back, missingRecord is 2 and expectedVideo
                        // is true, so the loop adds audio first and then games.
                        int missingRecord = 3 - report.UsageData.Count;
                        // Each flag is true when a row of that kind already exists. The loop then
                        // fills the unset flags in the fixed order audio, video, games.
                        bool expectedAudio = list.Any(i => i.Name.ToUpper() == Constants.AudioCheck.ToUpper());
                        bool expectedVideo = list.Any(i => i.Name.ToUpper() == Constants.VideoCheck.ToUpper());
                        bool expectedGame = list.Any(i => i.Name.ToUpper() == Constants.GameCheck.ToUpper());
                        for (int i = 0; i < missingRecord; i++)
                        {
                            WeeklyUsageDetails usageDetail = new WeeklyUsageDetails();
                            if (!expectedAudio)
                            {
                                usageDetail.Name = Constants.AudioCheck;
                                expectedAudio = true;
                            }
                            else if (!expectedVideo)
                            {
                                usageDetail.Name = Constants.VideoCheck;
                                expectedVideo = true;
                            }
                            else if (!expectedGame)
                            {
                                usageDetail.Name = Constants.GameCheck;
                                expectedGame = true;
                            }

                            usageDetail.DayUsage = "N/A";
                            usageDetail.NightUsage = "N/A";
                            usageDetail.TotaleUsage = "N/A";
                            list.Add(usageDetail);
                        }
                    }
                    // Sorting by name mixes real and placeholder rows into one stable order that
                    // does not depend on the server's order.
                    list = new ObservableCollection<WeeklyUsageDetails>(list.OrderBy(i => i.Name));
                    this.Details = list;
                }
            }           
            catch (Exception e)
            {
                // Any failure is logged as an error with its stack trace and also reported as a KO
                // backend response for the Report function.
                this.AzureService.SendError("ProfileUsagePage", e, new Dictionary<string, string> { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                this.AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.USAGEPROFILE }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "System", "Backend" }, { "Functionality", "Report" } }, ActivityType.EVENT);
                // Replaces whatever rows were shown, including the previous week's real data, with
                // the N/A placeholders.
                this.InizializeDetails();
            }
        }

        /// <summary>
        /// Does the same work as GetContent, but calls the blocking Report.Get and runs on the
        /// caller's thread until the response arrives. The row building, placeholder filling and
        /// error handling are the same.
        /// </summary>
        public void GetContentSync()
        {
            try
            {
                ObservableCollection<WeeklyUsageDetails> list = new ObservableCollection<WeeklyUsageDetails>();
                if (this.profileId != 0)
                {
                    // Blocks the calling thread until the report returns or throws.
                    this.report = this.DataService.Report.Get(AppContext.Id, this.profileId, this.StartDate, this.EndDate);
                    this.AzureService.SendBackendEvent(Constants.USAGEPROFILE, "Report", report.Resultcode, report.Message);
                    for (int i = 0; i < report.UsageData.Count; i++)
                    {
                        WeeklyUsageDetails weeklyUsageDetail = new WeeklyUsageDetails();
                        weeklyUsageDetail.Name = report.UsageData[i].Name.ToString().ToLower();
                        TimeSpan dayTime = TimeSpan.FromSeconds((double)report.UsageData[i].DayUsage.Value);
                        TimeSpan nightTime = TimeSpan.FromSeconds((double)report.UsageData[i].NightUsage.Value);
                        TimeSpan totalTime = TimeSpan.FromSeconds((double)report.UsageData[i].TotaleUsage.Value);

                        weeklyUsageDetail.DayUsage = Math.Floor(Convert.ToDouble(dayTime.TotalHours)).ToString("00") + ":" + Math.Floor(Convert.ToDouble(dayTime.Minutes)).ToString("00") + " ore";
                        weeklyUsageDetail.NightUsage = Math.Floor(Convert.ToDouble(nightTime.TotalHours)).ToString("00") + ":" + Math.Floor(Convert.ToDouble(nightTime.Minutes)).ToString("00") + " ore";
                        weeklyUsageDetail.TotaleUsage = Math.Floor(Convert.ToDouble(totalTime.TotalHours)).ToString("00") + ":" + Math.Floor(Convert.ToDouble(totalTime.Minutes)).ToString("00") + " ore";
                        list.Add(weeklyUsageDetail);
                    }
                    //get missing values
                    if (report.UsageData.Count < 3)
                    {
                        int missingRecord = 3 - report.UsageData.Count;
                        bool expectedAudio = list.Any(i => i.Name.ToUpper() == Constants.AudioCheck.ToUpper());
                        bool expectedVideo = list.Any(i => i.Name.ToUpper() == Constants.VideoCheck.ToUpper());
                        bool expectedGame = list.Any(i => i.Name.ToUpper() == Constants.GameCheck.ToUpper());
                        for (int i = 0; i < missingRecord; i++)
                        {
                            WeeklyUsageDetails usageDetail = new WeeklyUsageDetails();
                            if (!expectedAudio)
                            {
                                usageDetail.Name = Constants.AudioCheck;
                                expectedAudio = true;
                            }
                            else if (!expectedVideo)
                            {
                                usageDetail.Name = Constants.VideoCheck;
                                expectedVideo = true;
                            }
                            else if (!expectedGame)
                            {
                                usageDetail.Name = Constants.GameCheck;
                                expectedGame = true;
                            }

                            usageDetail.DayUsage = "N/A";
                            usageDetail.NightUsage = "N/A";
                            usageDetail.TotaleUsage = "N/A";
                            list.Add(usageDetail);
                        }
                    }
                    list = new ObservableCollection<WeeklyUsageDetails>(list.OrderBy(i => i.Name));
                    this.Details = list;
                }
            }
            catch (Exception e)
            {
                this.AzureService.SendError("ProfileUsagePage", e, new Dictionary<string, string> { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
                this.AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.USAGEPROFILE }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", e.Message }, { "System", "Backend" }, { "Functionality", "Report" } }, ActivityType.EVENT);
                this.InizializeDetails();
            }
        }

        /// <summary>
        /// Backpress back to previous page.
        /// Used by hardware back button.
        /// </summary>       
        public void BackPressProfileUsage()
        {
            // The first back press closes an open popup instead of leaving the page.
            if(ModifyPopUpVisible)
            {
                ModifyPopUpVisible = false;
            }
            else
            {
                // A slider value different from the stored daily time is an unsaved change, so the
                // popup opens and navigation stops here.
                if (!(CurrentProfile.Dailyplaytime == SeekProgress))
                {
                    ModifyPopUpVisible = true;
                    return;
                }

                // Also prompts when the slider differs from TempSeekValue, the value kept across
                // the edit page round trip. If both checks pass there is nothing to save and the
                // page goes back.
                if (Constants.TempSeekValue != SeekProgress)
                {
                    ModifyPopUpVisible = true;
                    return;
                }

                // Reached only when the slider equals both the stored time and TempSeekValue, so
                // no update is posted.
                _navigationService.GoBack(null, null, true);
            }
        }
        /// <summary>
        /// Closes the profile usage.
        /// </summary>     
        public void CloseProfileUsage()
        {

            // Follows the same decision order as BackPressProfileUsage: close an open popup,
            // prompt on unsaved play time, and otherwise go back.
            if (this.ModifyPopUpVisible)
            {
                this.ModifyPopUpVisible = false;
            }
            else
            {
                if (!(CurrentProfile.Dailyplaytime == SeekProgress))
                {
                    this.ModifyPopUpVisible = true;
                    return;
                }

                if (Constants.TempSeekValue != this.SeekProgress)
                {
                    this.ModifyPopUpVisible = true;
                    return;
                }
                _navigationService.GoBack(null, null, true);
            }
        }
        /// <summary>
        /// Deletes the selected profile.
        /// </summary>       
        public async void DeleteSelectedProfile()
        {
            try
            {
                // The flag stays true after a successful delete, because the page navigates away.
                // It is reset only on a non-OK result or an exception, so the user can try again.
                if (!eventFired)
                {
                    eventFired = true;
                    SaveAndLoadService saveAppContext = new SaveAndLoadService();
                    // ID.Value needs CurrentProfile to have an ID. A profile without one throws
                    // here and ends up in the catch.
                    var response = await DataService.Profile.DeleteAsync(AppContext.Id, CurrentProfile.ID.Value);
                    // This logs the fields of the delete response.
                    AzureService.SendBackendEvent(Constants.USAGEPROFILE, "Profile", response.Resultcode, response.Message);
                    // Only an OK result code changes local state. Any other code leaves the
                    // profile list untouched.
                    if (response != null && response.Resultcode.Equals("OK"))
                    {
                        // Works on a copy and then assigns it back, so AppContext.Profiles is
                        // swapped in one assignment.
                        var profilesList = AppContext.Profiles.ToList();
                        // If the deleted profile was the active one, the active ID is cleared and
                        // a flag is set for the next page to read.
                        if (AppContext.ProfileId == CurrentProfile.ID)
                        {
                            Constants.IsPrevious_Deletion = true;
                            AppContext.ProfileId = null;
                        }
                        // Removes by the list's equality test against the object loaded in
                        // OnNavigatedTo, which is taken from this same list.
                        profilesList.Remove(CurrentProfile);
                        // After a delete the list is re-sorted by name. PostData, by contrast,
                        // appends the updated profile at the end.
                        profilesList = profilesList.OrderBy(a => a.Name).ToList();
                        AppContext.Profiles = profilesList;
                        // Not awaited, so navigation starts before the JSON save finishes.
                        saveAppContext.SaveJsonAsync(AppContext);
                        this.NavigateToPage(Constants.PROFILEMANAGEMENT_PAGE, null);
                    }
                   else
                    {
                        // Clearing IsPrevious_Deletion here also undoes a value left by an earlier
                        // attempt.
                        this.eventFired = false;
                        Constants.IsPrevious_Deletion = false;
                    }
                }
            }
            catch (Exception err)
            {
                // Rolls back the guard and the deletion flag so that a failed delete can be
                // retried.
                this.eventFired = false;
                Constants.IsPrevious_Deletion = false;
                this.AzureService.SendError(Constants.USAGEPROFILE, err, new Dictionary<string, string> { { "Exception", err.Message },  {"StackTrace", err.StackTrace } }, ActivityType.ERROR);
                this.AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.USAGEPROFILE }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", err.Message }, { "System", "Backend" }, { "Functionality", "Profile" } }, ActivityType.EVENT);
            }

        }
        /// <summary>
        /// Navigates the modify profile.
        /// </summary>       
        public void NavigateModifyProfile()
        {
            try
            {
                // The flag is reset by OnNavigatedTo when the page comes back from the edit page.
                if (!eventFired)
                {
                    eventFired = true;
                    // These static flags tell the edit page, and this page on return, that the
                    // edit started from here.
                    Constants.IsProfileUpdated = true;
                    Constants.IsModifiedProfileClicked = true;
                    // Saves the slider value so OnNavigatedTo can restore it on return. Without
                    // it, an unsaved slider change would be lost during editing.
                    Constants.TempSeekValue = this.SeekProgress;
                    // The copy into Common.BackProfile is what OnNavigatedTo restores when
                    // Constants.IsNotModified reports a cancelled edit.
                    Common.BackProfile.Name = CurrentProfile.Name; // Maintaining reference while navigating edit-profile.
                    Common.BackProfile.DOB = CurrentProfile.Dob; //Maintaining reference while navigating edit-profile.
                    Common.BackProfile.Image = CurrentProfile.Image; //Maintaining reference while navigating edit-profile.
                    Common.BackProfile.AgeGroup = CurrentProfile.Agegroup; //Maintaining reference while navigating edit-profile.
                    Common.BackProfile.ID = CurrentProfile.ID; //Maintaining reference while navigating edit-profile.
                    Common.BackProfile.DisplayTime = CurrentProfile.Dailyplaytime; //Maintaining reference while navigating edit-profile.
                    // The edit page receives the mode and the profile ID, and is expected to pass
                    // profileID back when it returns.
                    var param = new NavigationParameters();
                    param.Add("profileMode", "EditProfile");
                    param.Add("profileID", CurrentProfile.ID);
                    this.NavigateToPage(Constants.CREATEPROFILE_PAGE, param);
                    this.AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.MODIFYPROFILE }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.MANAGE_PROFILE }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
                }
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// Navigates back.
        /// </summary>
        public void NavigateBack()
        {
            // Saves and leaves in one step with no popup, using the same guard as delete and edit.
            if (!eventFired)
            {
                eventFired = true;
                // UpdateProfile writes the slider value into CurrentProfile and starts PostData
                // without awaiting it. The list update below runs before the server replies.
                this.UpdateProfile();
                // Uses the list's equality test. When the profile is not in the list (-1), nothing
                // is replaced and the page still goes back.
                int index = AppContext.Profiles.IndexOf(this.CurrentProfile);
                if (index != -1)
                {
                    AppContext.Profiles[index] = this.CurrentProfile;
                }
                _navigationService.GoBack(null, null, true);
            }
        }
        /// <summary>
        /// Updates the profile.
        /// </summary>
        public void UpdateProfile()
        {
            // With no current profile nothing is written and no request is sent.
            if (CurrentProfile != null)
            {
                // The slider value becomes the stored daily time before the PUT, so the local
                // object changes even when the request later fails.
                CurrentProfile.Dailyplaytime = this.SeekProgress;
                this.PostData();
            }
        }
        /// <summary>
        /// Sends the profile to the server and, when the result code is OK, updates
        /// AppContext.Profiles and saves it to disk. The null arguments leave those fields out of
        /// the request.
        /// </summary>
        public async System.Threading.Tasks.Task PostData()
        {
            try
            {
                SaveAndLoadService saveAppContext = new SaveAndLoadService();
                string dob = string.Empty;
                // An empty Dob is sent as an empty string. Otherwise it is parsed and reformatted
                // to Constants.DOB_FORMAT.
                if (!string.IsNullOrEmpty(CurrentProfile.Dob))
                {
                    dob = Convert.ToDateTime(CurrentProfile.Dob).ToString(Constants.DOB_FORMAT);
                }
                // The daily time sent is the value that UpdateProfile has just copied from the
                // slider.
                ProfileModel response = await DataService.Profile.PutAsync(AppContext.Id, Convert.ToInt32(CurrentProfile.ID), CurrentProfile.Name, CurrentProfile.Agegroup, Convert.ToInt32(CurrentProfile.Dailyplaytime), null, null, null, null, dob, CurrentProfile.FilterByAgeGroup,null,null);
                // Like the delete path, this logs the fields of this response.
                AzureService.SendBackendEvent(Constants.USAGEPROFILE, "Profile", response.Resultcode, response.Message);
                if (response != null && response.Resultcode.Equals("OK"))
                {
                    // Looks up the entry by ID, not by reference, so an older copy of the profile
                    // is replaced too.
                    var iD = Convert.ToInt32(CurrentProfile.ID);
                    Profile existing = AppContext.Profiles.FirstOrDefault(i => i.ID == iD);
                    var profilesList = AppContext.Profiles.ToList();     
                    if (existing != null)
                    {
                        // The old entry is removed so that the list never holds two entries with
                        // the same ID.
                        profilesList.Remove(existing);
                    }                    
                    // Appended at the end without re-sorting.
                    profilesList.Add(CurrentProfile);
                    AppContext.Profiles = profilesList;
                    saveAppContext.SaveJsonAsync(AppContext);
                }
            }
            catch (Exception ex)
            {
                AzureService.SendError("ProfileUsagePage", ex, new Dictionary<string, string> { { "Network Error", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.USAGEPROFILE }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "Profile" } }, ActivityType.EVENT);
            }
        }
        /// <summary>
        /// Marks the end of the page activity for telemetry under a fixed page name.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters param)
        {
            this.AzureService.SendActivityReport("Account-EditProfile_Page", null, ActivityAction.STOP);
        }
        public override void OnNavigatedTo(NavigationParameters param)
        {
            // Clears the guard set by delete, edit or back, so the buttons work again after
            // returning to this page.
            eventFired = false;
            // There are two entry paths. A normal visit loads the profile from the parameters. A
            // return from the create or edit page may instead restore the copy made before
            // editing.
            if (AppContext.PreviousPage != Constants.CREATEPROFILE_PAGE)
            {
                if (param != null && param.Count > 0)
                {
                    foreach (var item in param)
                    {
                        if (item.Key == "profileID")
                        {
                            if (item.Value != null)
                            {
                                // When profileID is missing or null, the previous profileId is
                                // kept, which is 0 on a first visit.
                                profileId = Convert.ToInt32(item.Value);
                            }
                        }
                    }
                    // Added to fetch latest profile data.
                    CurrentProfile = AppContext.Profiles.FirstOrDefault(i => i.ID == profileId);
                } 
                if (string.IsNullOrEmpty(CurrentProfile.Image))
                {
                    ProfileImage = Constants.DEFAULTPROFILE_IMAGE;
                    ProfileName = CurrentProfile.Name.ToUpper();
                }
                else
                {
                    // View Profile page.
                    ProfileImage = CurrentProfile.Image;
                    ProfileName = CurrentProfile.Name.ToUpper();                    
                }
            }
            else
            {
                // Modify Profile page.
                // Edit Profile after modify Profile page.
                if (param != null && param.Count > 0)
                {

                    foreach (var item in param)
                    {
                        if (item.Key == "profileID")
                        {
                            if (item.Value != null)
                            {
                                profileId = Convert.ToInt32(item.Value);
                            }
                        }
                    }
                    // Cancelled editing existing profile scenario and fetching actual profile list.
                    AppContext.PreviousPage = "";
                    // PreviousPage is cleared first, so a later visit takes the normal path.
                    CurrentProfile = AppContext.Profiles.FirstOrDefault(i => i.ID == profileId);
                    // Keeping the ID in BackProfile lets the modified branch below reload the
                    // profile from the list.
                    Common.BackProfile.ID = profileId;
                }
                // On a cancelled edit, every field of the copy made in NavigateModifyProfile is
                // written back over the object. This undoes changes the edit page may have made to
                // the shared instance.
                if (Constants.IsNotModified) 
                {
                    //Not Modified Profile then backprofile object will be assigned to current profile.
                    CurrentProfile.ID = Common.BackProfile.ID;
                    CurrentProfile.Name = Common.BackProfile.Name;
                    CurrentProfile.Image = Common.BackProfile.Image;
                    CurrentProfile.Dob = Common.BackProfile.DOB;
                    CurrentProfile.Agegroup = Common.BackProfile.AgeGroup;
                    CurrentProfile.Dailyplaytime = Common.BackProfile.DisplayTime;
                }
                else
                {
                    //Modified Profile then backprofile object will set null and actual profile list will bind the current profile details. 
                    if (Common.BackProfile.ID != null)
                    {
                        // After a saved edit, the entry is reloaded from the list by ID and the ID
                        // is cleared, so a later return does not reload it again.
                        CurrentProfile = AppContext.Profiles.FirstOrDefault(i => i.ID == Common.BackProfile.ID);
                        Common.BackProfile.ID = null;
                    }
                }
                

                if (string.IsNullOrEmpty(CurrentProfile.Image))
                {
                    ProfileImage = Constants.DEFAULTPROFILE_IMAGE;
                    ProfileName = CurrentProfile.Name.ToUpper();
                }
                else
                {
                    ProfileImage = CurrentProfile.Image;
                    ProfileName = CurrentProfile.Name.ToUpper();
                }

            }

            // A default profile hides the action buttons, and any other profile shows them.
            if (CurrentProfile.IsDefault == true)
            {
                IsbtnVisible = false;
            }
            else
            {
                IsbtnVisible = true;
            }
            // Both slider values start from the stored daily time. Convert.ToInt32 turns the
            // stored value into the int the slider uses.
            PSeekValue = Convert.ToInt32(CurrentProfile.Dailyplaytime);
            SeekProgress = Convert.ToInt32(CurrentProfile.Dailyplaytime);
            // On a plain visit TempSeekValue becomes the stored time, so the back check compares
            // against it. After the edit page, the slider gets back the unsaved value that
            // NavigateModifyProfile saved.
            if (Constants.IsModifiedProfileClicked == false)
            {
                Constants.TempSeekValue = SeekProgress;
            }
            else
            {
                SeekProgress = Constants.TempSeekValue;
            }
            // Loads the report for the current week in the background after profileId has been
            // set. Like the week commands, the call is not awaited.
            this.GetContent().ContinueWith(task =>
            {
                return;
            }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            string pagePrevious = string.Empty;
            // The previous page name is optional. It is sent as an empty string when the
            // parameters do not contain it.
            if(param != null && param.ContainsKey(Constants.PREVIOUSPAGE))
            {
                pagePrevious = param[Constants.PREVIOUSPAGE].ToString();
            }
            // Starts the page activity for telemetry and passes the previous page name.
            this.AzureService.SendActivityReport(Constants.MANAGE_PROFILE, new Dictionary<string, string> { { Constants.PREVIOUSPAGE, pagePrevious } }, ActivityAction.START);
        }
    }
   }
