using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for HomePagePosition.
    /// </summary>
    public static class HomePagePositionExtensions
    {
            /// <summary>
            /// Get HomePagePosition
            /// </summary>
            /// <remarks>
            /// Get Home page banner position
            /// </remarks>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IHomePagePosition.
            /// </param>
            /// <param name='targetAudience'>
            /// Required.
            /// </param>
            /// <exception cref="Microsoft.Rest.HttpOperationException">
            /// Thrown when the operation returned an invalid status code
            /// </exception>
            /// <exception cref="Microsoft.Rest.SerializationException">
            /// Thrown when unable to deserialize the response
            /// </exception>
            /// <return>
            /// Describes the Home page banner position
            /// </return>
            public static HomePagePositionModel Get(this IHomePagePosition operations, string targetAudience)
            {
                // The async call runs on the default pool scheduler so that blocking on it cannot
                // deadlock a caller with a single-threaded synchronization context. Unwrap then
                // yields the inner HTTP task, and GetResult rethrows its first exception unwrapped
                // instead of as an AggregateException.
                return Task.Factory.StartNew(s => ((IHomePagePosition)s).GetAsync(targetAudience), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get HomePagePosition
            /// </summary>
            /// <remarks>
            /// Get Home page banner position
            /// </remarks>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IHomePagePosition.
            /// </param>
            /// <param name='targetAudience'>
            /// Required.
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            /// <exception cref="Microsoft.Rest.HttpOperationException">
            /// Thrown when the operation returned an invalid status code
            /// </exception>
            /// <exception cref="Microsoft.Rest.SerializationException">
            /// Thrown when unable to deserialize the response
            /// </exception>
            /// <return>
            /// Describes the Home page banner position
            /// </return>
            public static async Task<HomePagePositionModel> GetAsync(this IHomePagePosition operations, string targetAudience, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Only the body is returned; the status and headers are dropped, and on any status
                // other than 200 the call throws instead.
                Microsoft.Rest.HttpOperationResponse<HomePagePositionModel> _result = await operations.GetWithOperationResponseAsync(targetAudience, cancellationToken).ConfigureAwait(false);
                return _result.Body;
            }

    }
}
