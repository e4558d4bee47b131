using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for TargetAudience.
    /// </summary>
    public static class TargetAudienceExtensions
    {
        /// <summary>
        /// Get All Target Audiences
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static EvriNia.DAL.Models.TargetAudienceModel Get(this ITargetAudience operations)
        {
            // Blocks on the async call run on the default scheduler so the caller's
            // synchronization context cannot deadlock it.
            return Task.Factory.StartNew(s => ((ITargetAudience)s).GetAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
        
        /// <summary>
        /// Get All Target Audiences
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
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
        public static async Task<EvriNia.DAL.Models.TargetAudienceModel> GetAsync(this ITargetAudience operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns only the deserialized body and drops the status and headers.
            return (await operations.GetWithOperationResponseAsync(cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
