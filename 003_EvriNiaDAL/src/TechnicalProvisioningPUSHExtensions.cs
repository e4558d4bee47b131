using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for TechnicalProvisioningPUSH.
    /// </summary>
    public static class TechnicalProvisioningPUSHExtensions
    {
        /// <summary>
        /// Technical Provisioning
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static object Post(this ITechnicalProvisioningPUSH operations)
        {
            // Blocks on the async call run on the default scheduler; the returned object is always
            // null because the operation never fills Body.
            return Task.Factory.StartNew(s => ((ITechnicalProvisioningPUSH)s).PostAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
        
        /// <summary>
        /// Technical Provisioning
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
        public static async Task<object> PostAsync(this ITechnicalProvisioningPUSH operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Body is always null here, so the awaited result is null whenever no exception is
            // thrown.
            return (await operations.PostWithOperationResponseAsync(cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
