using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for SuggestedContent.
    /// </summary>
    public static class SuggestedContentExtensions
    {
        /// <summary>
        /// Get Suggested Content
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='profileid'>
        /// Optional profile Id of the Node
        /// </param>
        /// <param name='abr'>
        /// Optional wap landigpage abr
        /// </param>
        /// <param name='aid'>
        /// Optional WAP Subscribed MSISDN
        /// </param>
        /// <param name='isFullContent'>
        /// Optional bool. Default is False
        /// </param>
        public static EvriNia.DAL.Models.SuggestedContentModel Get(this ISuggestedContent operations, int id, int? profileid = default(int?), string abr = default(string), string aid = default(string), bool? isFullContent = default(bool?))
        {
            // Blocks on the async call run on the default scheduler, keeping the caller's
            // synchronization context out of the continuation; exceptions surface unwrapped.
            return Task.Factory.StartNew(s => ((ISuggestedContent)s).GetAsync(id, profileid, abr, aid, isFullContent), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
        
        /// <summary>
        /// Get Suggested Content
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='profileid'>
        /// Optional profile Id of the Node
        /// </param>
        /// <param name='abr'>
        /// Optional wap landigpage abr
        /// </param>
        /// <param name='aid'>
        /// Optional WAP Subscribed MSISDN
        /// </param>
        /// <param name='isFullContent'>
        /// Optional bool. Default is False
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
        public static async Task<EvriNia.DAL.Models.SuggestedContentModel> GetAsync(this ISuggestedContent operations, int id, int? profileid = default(int?), string abr = default(string), string aid = default(string), bool? isFullContent = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns only the deserialized body and drops the status and headers.
            return (await operations.GetWithOperationResponseAsync(id, profileid, abr, aid, isFullContent, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
