using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for Subscription.
    /// </summary>
    public static class SubscriptionExtensions
    {
        /// <summary>
        /// send to umbraco to subscribe a node instid
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='nodeid'>
        /// node Id
        /// </param>
        public static EvriNia.DAL.Models.UmbracoTMPSubscription Post(this ISubscription operations, string nodeid)
        {
            // Runs the async call on the default scheduler and blocks on it, so the continuation
            // never needs the caller's synchronization context; GetResult rethrows the original
            // exception rather than an AggregateException.
            return Task.Factory.StartNew(s => ((ISubscription)s).PostAsync(nodeid), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
        
        /// <summary>
        /// send to umbraco to subscribe a node instid
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='nodeid'>
        /// node Id
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token for the request.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <exception cref="Microsoft.Rest.SerializationException">
        /// Thrown when unable to deserialize the response
        /// </exception>
        public static async Task<EvriNia.DAL.Models.UmbracoTMPSubscription> PostAsync(this ISubscription operations, string nodeid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only the body is returned; callers who need status or headers use
            // PostWithOperationResponseAsync instead.
            return (await operations.PostWithOperationResponseAsync(nodeid, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
