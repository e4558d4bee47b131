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
    /// Extension methods for PageLabels.
    /// </summary>
    public static class PageLabelsExtensions
    {
            /// <summary>
            /// Post
            /// </summary>
            /// <remarks>
            /// To refresh the page label configuration.
            /// </remarks>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IPageLabels.
            /// </param>
            /// <exception cref="Microsoft.Rest.HttpOperationException">
            /// Thrown when the operation returned an invalid status code
            /// </exception>
            /// <exception cref="Microsoft.Rest.SerializationException">
            /// Thrown when unable to deserialize the response
            /// </exception>
            /// <return>
            /// Holds the Label configurations
            /// </return>
            public static LabelConfiguration Post(this IPageLabels operations)
            {
                // The blocking form uses no cancellation token, so it waits for the whole request;
                // the pool hop keeps it clear of context deadlocks.
                return Task.Factory.StartNew(s => ((IPageLabels)s).PostAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Post
            /// </summary>
            /// <remarks>
            /// To refresh the page label configuration.
            /// </remarks>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IPageLabels.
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
            /// Holds the Label configurations
            /// </return>
            public static async Task<LabelConfiguration> PostAsync(this IPageLabels operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Only the parsed configuration is returned; the HTTP response is not kept.
                Microsoft.Rest.HttpOperationResponse<LabelConfiguration> _result = await operations.PostWithOperationResponseAsync(cancellationToken).ConfigureAwait(false);
                return _result.Body;
            }

    }
}
