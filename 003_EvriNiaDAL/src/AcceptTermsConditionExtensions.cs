using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using EvriNia.DAL.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL
{
    /// <summary>
    /// Wrappers that return only the AcceptTermsConditionModel body. A non-200 reply surfaces as
    /// HttpOperationException.
    /// </summary>
    public static class AcceptTermsConditionExtensions
    {
            /// <summary>
            /// Returns the accept terms condition status.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='mid'>
            /// ID Required
            /// </param>
            public static AcceptTermsConditionModel Post(this IAcceptTermsCondition operations, string mid)
            {
                // Runs PostAsync on the default thread pool scheduler and blocks on it, so it will
                // not deadlock on a UI context. GetResult rethrows the original exception, such as
                // ArgumentNullException for a null mid.
                return System.Threading.Tasks.Task.Factory.StartNew(s => ((IAcceptTermsCondition)s).PostAsync(mid), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Returns the accept terms condition status.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='mid'>
            /// ID Required
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<AcceptTermsConditionModel> PostAsync(this IAcceptTermsCondition operations, string mid, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The HTTP response is dropped. Callers that need headers or status should call
                // PostWithOperationResponseAsync directly.
                return (await operations.PostWithOperationResponseAsync(mid, cancellationToken).ConfigureAwait(false)).Body;
            }

    }
}
