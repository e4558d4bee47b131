/*
 * Measures how long one piece of content is in use and reports the seconds for a profile. Callers
 * set the identifiers with Initialize and mark each start with InitializeStartTime. Calculate then
 * adds the elapsed time to the total, and PostTotalUsage adds it and uploads it. Time builds up in
 * TotalAt across several start and stop intervals until a post with a positive total resets it.
 */
using System;

using EvriNia.DAL;
using EvriNia.ViewModels;
using EvriNia.DAL.Models;

namespace EvriNia.Utilities
{
    public class UsageTracking : IUsageTracking
    {
        public DateTime StartAt { get; private set; }
        public DateTime EndAt { get; private set; }
        public TimeSpan TotalAt { get; private set; }
        public ITelecomVASAPI Service { get; set; }
        public int ContentID { get; set; }
        public int ProfileID { get; set; }
        public string MediaContentType { get; set; }

        public int totalDuration { get; set; }
        public string AppContextId { get; set; }

        public UsageTracking(ITelecomVASAPI telecomVASAPI)
        {
            Service = telecomVASAPI;
            TotalAt = new TimeSpan(0, 0, 0);
            // DateTime.MinValue means not running; Calculate ignores time until
            // InitializeStartTime sets a real start.
            StartAt = DateTime.MinValue;
        }

        public void InitializeStartTime()
        {
            // Calling this again before Calculate drops the earlier interval.
            StartAt = DateTime.Now;
        }

        public async void PostTotalUsage()
        {
            try
            {
                Calculate();

                // With no profile, nothing is added to the total or sent.
                if (ProfileID == 0)
                    return;

                if (TotalAt.TotalSeconds > 0)
                {
                    // VideoDRM content is never posted, but its total is still reset below, so
                    // that time is discarded.
                    if (!MediaContentType.Equals("VideoDRM"))
                    {
                        // Example: a start at 10:00:00 and a post at 10:00:45.6 send 46 seconds,
                        // because Convert.ToInt32 rounds to the nearest whole number. If PostAsync
                        // throws, the reset below is skipped and the catch swallows the error, so
                        // the next post sends the combined time.
                        await Service.UsageTracking.PostAsync(AppContextId, ContentID, ProfileID, Convert.ToInt32(TotalAt.TotalSeconds));
                    }
                    TotalAt = new TimeSpan(0, 0, 0);
                }
            }
            catch (Exception)
            {
            }
        }

        public void Calculate()
        {
            // Resetting StartAt afterwards means a repeated call adds nothing until a new start,
            // so no interval is counted twice; with ProfileID 0 the start is kept.
            if (StartAt != DateTime.MinValue && ProfileID != 0)
            {
                EndAt = DateTime.Now;
                this.TotalAt += EndAt - StartAt;
                StartAt = DateTime.MinValue;
            }
        }

        public void Initialize(string contentID, string profileID, string appId, string mediaContentType)
        {
            try
            {
                // A null string converts to 0. A non-numeric string throws, and because the catch
                // swallows it, this field and the later ones keep their earlier values.
                ContentID = Convert.ToInt32(contentID);
                ProfileID = Convert.ToInt32(profileID);
                AppContextId = Convert.ToString(appId);
                MediaContentType = mediaContentType;
            }
            catch (Exception ex)
            {

            }

        }
    }
}
