/*
 * Tracks how long each profile uses the app per day and publishes an event once a profile's daily
 * allowance is reached. Start records once without adding time and, when no timer is running,
 * starts a one-minute repeating timer whose ticks each add a minute. Every record goes through
 * StoreData, which loads the per-profile dictionary from SaveAndLoadService, clears a stale day's
 * entry, updates the active profile and saves it back. Reaching the limit calls Stop, which
 * cancels the timer's token, and publishes SleepPageSelectionEvent. LoadActiveProfile reads the
 * same saved data to find the most recently active profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;
using EvriNia.ServiceImplemetation;
using EvriNia.ViewModels;
using Xamarin.Forms;

namespace EvriNia.Utilities
{
    /// <summary>
    /// Sleep util.
    /// </summary>
    public class SleepUtil : ISleepUtil
    {
        #region PROPERTIES

        /// <summary>
        /// Gets or sets the profile identifier.
        /// </summary>
        /// <value>The profile identifier.</value>
        string ProfileId { get; set; }

        /// <summary>
        /// Gets or sets the daily play time.
        /// </summary>
        /// <value>The daily play time.</value>
        TimeSpan DailyPlayTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is timer running.
        /// </summary>
        /// <value><c>true</c> if this instance is timer running; otherwise, <c>false</c>.</value>
        bool IsTimerRunning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is timer cancelled.
        /// </summary>
        /// <value><c>true</c> if this instance is timer cancelled; otherwise, <c>false</c>.</value>
        bool IsTimerCancelled { get; set; }

        #endregion

        #region Ctor
        /// <summary>
        /// 600,000,000 ticks at 100 nanoseconds each is 60 seconds, so each timer tick counts as
        /// one minute of use.
        /// </summary>
        readonly TimeSpan timespan;
        /// <summary>
        /// Replaced by Stop rather than reset; a timer only watches the source that was current
        /// when Start launched it.
        /// </summary>
        CancellationTokenSource cancellation;

        /// <summary>
        /// Initializes a new instance of the <see cref="EvriNia.Utilities.SleepUtil"/> class.
        /// </summary>
        public SleepUtil()
        {
            timespan = TimeSpan.FromTicks(600000000);
            cancellation = new CancellationTokenSource();
        }

        #endregion

        #region Interface Implementation methods

        public void Start()
        {
            // Captured before the timer starts so the closure keeps checking this source even
            // after Stop swaps a new one into the field.
            var cts = cancellation;

            // The static lock is tried without waiting; a call that cannot take it skips the timer
            // setup and only records.
            if (Monitor.TryEnter(locker))
            {
                // Prevents a second timer from running alongside the first; Stop clears the flag
                // so a later Start can launch a fresh one.
                if (!IsTimerRunning)
                {
                    IsTimerRunning = true;
                    // Device.StartTimer repeats while the callback returns true; returning false
                    // after cancellation ends it, and a tick whose StoreData fails still returns
                    // true.
                    Device.StartTimer(timespan, () =>
                    {
                        if (cts.IsCancellationRequested)
                        {
                            return false;
                        }
                        StoreData(true);
                        return true;
                    });
                }
            }
            // Runs on every Start, even when a timer is already running: it adds no time but still
            // clears an earlier day's entry, checks the limit and saves.
            StoreData(false);
        }

        void StoreData(bool status)
        {
            // Any exception from loading, the lookups or saving is swallowed, so that call ends
            // without further effect.
            try
            {
                ApplicationContext appContext = BaseViewModel.AppContext;
                Dictionary<string, UsageDetails> keyValuePairs = new Dictionary<string, UsageDetails>();
                SaveAndLoadService saveAndLoadService = new SaveAndLoadService();
                keyValuePairs = saveAndLoadService.LoadUsesTimeJsonAsync();

                // ProfileId keeps its previous value when the context has no profile ID.
                if (appContext.ProfileId.HasValue)
                {
                    ProfileId = Convert.ToString(appContext.ProfileId);
                }

                int activeProfileIndex = 0;
                if (!string.IsNullOrEmpty(ProfileId))
                {
                    // With no ProfileId the index stays 0 and the first profile's allowance
                    // applies; an ID that matches no profile yields −1, which selects the 24-hour
                    // default below.
                    activeProfileIndex = appContext.Profiles.IndexOf(appContext.Profiles.Where(X => X.ID == Convert.ToInt32(ProfileId)).FirstOrDefault());
                }

                if (activeProfileIndex >= 0 && appContext.Profiles != null)
                {
                    // Dailyplaytime is in hours: a value of 2 gives a 120-minute allowance.
                    DailyPlayTime = TimeSpan.FromHours((double)appContext.Profiles[activeProfileIndex].Dailyplaytime);
                }
                else
                {
                    // 1440 minutes is a full 24-hour day.
                    DailyPlayTime = TimeSpan.FromMinutes(1440);
                }

                if (keyValuePairs != null && keyValuePairs.Count > 0)
                {
                    if (keyValuePairs.ContainsKey(ProfileId))
                    {
                        // When the active profile's last update is from an earlier day, only this
                        // profile's entry is cleared.
                        if (keyValuePairs[ProfileId].LastUpdatedTime.Date != DateTime.Now.Date)
                        {
                            keyValuePairs.Remove(ProfileId);
                        }
                    }
                }

                // No saved data yet: start a new dictionary, with a one-minute entry only when
                // called from a timer tick.
                if (keyValuePairs == null)
                {
                    keyValuePairs = new Dictionary<string, UsageDetails>();
                    if (status)
                    {
                        UsageDetails newUsageTimeForToday = new UsageDetails();
                        newUsageTimeForToday.LastUpdatedTime = DateTime.Now;
                        newUsageTimeForToday.UsageTime = TimeSpan.FromMinutes(1);
                        keyValuePairs.Add(ProfileId, newUsageTimeForToday);
                    }
                }
                else
                {
                    if (keyValuePairs.TryGetValue(ProfileId, out UsageDetails usageDetails))
                    {
                        if (status)
                        {
                            // One tick adds exactly one minute, matching the 60-second timer
                            // interval.
                            usageDetails.UsageTime += TimeSpan.FromMinutes(1);
                            usageDetails.LastUpdatedTime = DateTime.Now;
                            keyValuePairs[ProfileId] = usageDetails;
                        }

                        // Checked on every call, not only on ticks: with a 1-hour allowance the
                        // 60th tick brings usage to 60 minutes, 1.0 ≥ 1.0, so the timer stops; a
                        // Start for a profile already at its limit stops at once.
                        if ((usageDetails.UsageTime.TotalHours) >= (DailyPlayTime.TotalHours))
                        {
                            // Stopping before publishing keeps any further tick from adding time
                            // after the sleep event.
                            Stop();
                            // Go to SleepPage
                            BaseViewModel.eventAggregator.GetEvent<SleepPageSelectionEvent>().Publish(null);
                        }
                    }
                    else
                    {
                        // A profile with no entry today gets one only on a tick, and that first
                        // minute is not checked against the limit until the next call.
                        if (status)
                        {
                            UsageDetails newUsageTimeForToday = new UsageDetails();
                            newUsageTimeForToday.LastUpdatedTime = DateTime.Now;
                            newUsageTimeForToday.UsageTime = TimeSpan.FromMinutes(1);
                            keyValuePairs.Add(ProfileId, newUsageTimeForToday);
                        }
                    }
                }

                // Saved after every call, including non-tick ones, so the removal of a stale day's
                // entry is kept.
                saveAndLoadService.SaveUsesTimeJsonAsync(keyValuePairs);
            }
            catch (Exception)
            {

            }
        }


        public void Stop()
        {
            // Swaps in a fresh source atomically and cancels the old one; the running timer sees
            // the cancellation at its next tick and returns false.
            Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
            IsTimerRunning = false;
        }

        /// <summary>
        /// Returns the profile ID whose entry has the latest LastUpdatedTime; the strict comparison
        /// keeps the first one seen on a tie, and missing or empty saved data gives 0.
        /// </summary>
        public async Task<int> LoadActiveProfile()
        {
            int lastActiveProfile = 0;
            SaveAndLoadService SaveAndLoadService = new SaveAndLoadService();
            Dictionary<string, UsageDetails> keyValuePairs = SaveAndLoadService.LoadUsesTimeJsonAsync();
            DateTime lastActivityDate = DateTime.MinValue;
            if (keyValuePairs != null)
            {
                foreach (KeyValuePair<string, UsageDetails> keyValue in keyValuePairs)
                {
                    int result = DateTime.Compare(keyValue.Value.LastUpdatedTime, lastActivityDate);
                    if (result > 0)
                    {
                        lastActivityDate = keyValue.Value.LastUpdatedTime;
                        lastActiveProfile = Convert.ToInt32(keyValue.Key);
                    }
                }
            }
            return lastActiveProfile;
        }

        /// <summary>
        /// Static, so every SleepUtil instance tries the same lock in Start.
        /// </summary>
        static readonly object locker = new object();
        #endregion
    }

    /// <summary>
    /// One profile's used time for the current day and the moment it was last updated; StoreData
    /// saves one per profile ID and LoadActiveProfile reads them back.
    /// </summary>
    public class UsageDetails
    {
        /// <summary>
        /// Gets or sets the usage time.
        /// </summary>
        /// <value>The usage time.</value>
        public TimeSpan UsageTime { get; set; }

        /// <summary>
        /// Gets or sets the last updated time.
        /// </summary>
        /// <value>The last updated time.</value>
        public DateTime LastUpdatedTime { get; set; }
    }
}
