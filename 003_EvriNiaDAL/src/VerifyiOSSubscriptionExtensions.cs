using Microsoft.Rest;
using System;
using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for VerifyiOSSubscription.
    /// </summary>
    public static class VerifyiOSSubscriptionExtensions
    {
            /// <summary>
            /// Verify iOS subscription.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='receiptData'>
            /// Receipt data.
            /// </param>
            /// <param name='msisdn'>
            /// Msisdn
            /// </param>
            /// <param name='appleSubscriptionID'>
            /// Apple subscription ID.
            /// </param>
            public static ResponseAppleStoreStatus Post(this IVerifyiOSSubscription operations, string receiptData, string msisdn = default(string), string appleSubscriptionID = default(string))
            {
                // Runs the async call on the thread pool and blocks on it, so the wait does not
                // depend on the caller's synchronization context; failures come back as the
                // original exception rather than an AggregateException.
                return Task.Factory.StartNew(s => ((IVerifyiOSSubscription)s).PostAsync(receiptData, msisdn, appleSubscriptionID), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }
    
            /// <summary>
            /// Verify iOS subscription.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='receiptData'>
            /// Receipt data.
            /// </param>
            /// <param name='msisdn'>
            /// Msisdn
            /// </param>
            /// <param name='appleSubscriptionID'>
            /// Apple subscription ID.
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            public static async Task<ResponseAppleStoreStatus> PostAsync(this IVerifyiOSSubscription operations, string receiptData, string msisdn = default(string), string appleSubscriptionID = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // A non-200 status throws from here; on success only the body is returned and the
                // status and headers are dropped.
                var _result = await operations.PostWithOperationResponseAsync(receiptData, msisdn, appleSubscriptionID, cancellationToken).ConfigureAwait(false);
                return _result.Body;
            }
        }
    }
