namespace EvriNia.DAL
{
    using Microsoft.Rest;
    using Models;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for UsageTracking.
    /// </summary>
    public static class UsageTrackingExtensions
    {
            /// <summary>
            /// webservice that records the user history per episode and common
            /// usage of the app
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='aid'>
            /// </param>
            /// <param name='id'>
            /// Catalog ID
            /// </param>
            /// <param name='profileid'>
            /// Sub-Account / Profile ID
            /// </param>
            /// <param name='duration'>
            /// duration in seconds or minutes
            /// </param>
            public static UsageTrackingModel Post(this IUsageTracking operations, string aid, int id, int profileid, int duration)
            {
                // Sync wrapper. It runs PostAsync on the thread pool and blocks, rethrowing the
                // original exception. The four arguments are captured by the lambda, and only
                // operations goes through the state object.
                return System.Threading.Tasks.Task.Factory.StartNew(s => ((IUsageTracking)s).PostAsync(aid, id, profileid, duration), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// webservice that records the user history per episode and common
            /// usage of the app
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='aid'>
            /// </param>
            /// <param name='id'>
            /// Catalog ID
            /// </param>
            /// <param name='profileid'>
            /// Sub-Account / Profile ID
            /// </param>
            /// <param name='duration'>
            /// duration in seconds or minutes
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<UsageTrackingModel> PostAsync(this IUsageTracking operations, string aid, int id, int profileid, int duration, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Returns only the body. Status and headers are dropped, and failures arrive as
                // HttpOperationException.
                return (await operations.PostWithOperationResponseAsync(aid, id, profileid, duration, cancellationToken).ConfigureAwait(false)).Body;
            }
    }
}
