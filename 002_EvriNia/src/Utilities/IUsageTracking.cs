/*
 * Contract to set up usage tracking for a content item and profile, time it, calculate it and post
 * totals.
 */
namespace EvriNia.Utilities
{
    public interface IUsageTracking
    {
        void PostTotalUsage();

        void Initialize(string contentID, string profileID, string appId, string mediaContentType);

        void InitializeStartTime();

        void Calculate();
    }
}
