using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for PurchaseOperations.
    /// </summary>
    public static class PurchaseExtensions
    {
            /// <summary>
            /// Deletes an unlimmited subscription to profiles
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IPurchase.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            public static PurchaseModel Delete(this IPurchase operations, string aid)
            {
                // Blocks on the async call on the thread pool so a caller's synchronization
                // context cannot deadlock the wait; exceptions surface unwrapped.
                return Task.Factory.StartNew(s => ((IPurchase)s).DeleteAsync(aid), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Deletes an unlimmited subscription to profiles
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IPurchase.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            public static async Task<PurchaseModel> DeleteAsync(this IPurchase operations, string aid, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Only the body is returned; a non-200 reply has already thrown
                // HttpOperationException.
                return (await operations.DeleteWithOperationResponseAsync(aid, cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Creates an unlimmited subscription to profiles
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IPurchase.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            public static PurchaseModel Post(this IPurchase operations, string aid, string iDSubscription = default(string))
            {
                // iDSubscription defaults to null and is then omitted from the request URL.
                return Task.Factory.StartNew(s => ((IPurchase)s).PostAsync(aid, iDSubscription), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Creates an unlimmited subscription to profiles
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IPurchase.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            public static async Task<PurchaseModel> PostAsync(this IPurchase operations, string aid, string iDSubscription = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // No null check here; a null aid throws ArgumentNullException from the underlying
                // operation.
                return (await operations.PostWithOperationResponseAsync(aid, iDSubscription, cancellationToken).ConfigureAwait(false)).Body;
            }
    }
}
