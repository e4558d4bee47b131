using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL
{
    /// <summary>
    /// Synchronous and asynchronous wrappers over IPIN that return only the deserialized body and
    /// drop the HTTP request and response.
    /// </summary>
    public static class PINExtensions
    {
            /// <summary>
            /// &lt;h2 id=&quot;catalog-pin-retrieve&quot;&gt;Retrieve account
            /// pin&lt;/h2&gt;&lt;p&gt;This will retrieve account pin.
            /// &lt;/p&gt;&lt;p&gt;Example Usage&lt;/p&gt;&lt;pre&gt;&lt;code
            /// class=&quot;http&quot;&gt;GET /EvriNia/PIN/{aid} HTTP
            /// /1.1 Accept:
            /// application/json&lt;/code&gt;&lt;/pre&gt;
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='aid'>
            /// </param>
        public static PINModel Get(this IPIN operations, string aid)
        {
            // The async call is started on the default scheduler and then blocked on, so its
            // continuations never need the caller's synchronization context. Waiting on GetAsync
            // directly from a UI thread could deadlock. GetAwaiter().GetResult() rethrows the
            // original exception instead of wrapping it in an AggregateException.
            return Task.Factory.StartNew(s => ((IPIN)s).GetAsync(aid), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
        
        /// <summary>
        /// &lt;h2 id=&quot;catalog-pin-retrieve&quot;&gt;Retrieve account
        /// pin&lt;/h2&gt;&lt;p&gt;This will retrieve account pin.
        /// &lt;/p&gt;&lt;p&gt;Example Usage&lt;/p&gt;&lt;pre&gt;&lt;code
        /// class=&quot;http&quot;&gt;GET /EvriNia/PIN/{aid} HTTP
        /// /1.1 Accept:
        /// application/json&lt;/code&gt;&lt;/pre&gt;
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// </returns>
        public static async Task<PINModel> GetAsync(this IPIN operations, string aid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only the Body is returned, so a caller of this overload cannot see status codes or
            // headers. Failures still surface as exceptions from the underlying call.
            return (await operations.GetWithOperationResponseAsync(aid, cancellationToken).ConfigureAwait(false)).Body;
        }

            /// <summary>
            /// &lt;h2 id=&quot;catalog-pin-retrieve&quot;&gt;Create/Update
            /// account pin&lt;/h2&gt;&lt;p&gt;This will create/update account
            /// pin. Returns updated details&lt;/p&gt;&lt;p&gt;Example
            /// Usage&lt;/p&gt;&lt;pre&gt;&lt;code
            /// class=&quot;http&quot;&gt;PUT /EvriNia/PIN/{aid} HTTP
            /// /1.1 Accept:
            /// application/json&lt;/code&gt;&lt;/pre&gt;
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='aid'>
            /// </param>
            /// <param name='pin'>
            /// </param>
        public static PINModel Put(this IPIN operations, string aid, string pin)
        {
            // This uses the same blocking pattern as Get. No cancellation token is passed, so the
            // synchronous Put cannot be cancelled once it has started.
            return Task.Factory.StartNew(s => ((IPIN)s).PutAsync(aid, pin), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
        
        /// <summary>
        /// &lt;h2 id=&quot;catalog-pin-retrieve&quot;&gt;Create/Update
        /// account pin&lt;/h2&gt;&lt;p&gt;This will create/update account
        /// pin. Returns updated details&lt;/p&gt;&lt;p&gt;Example
        /// Usage&lt;/p&gt;&lt;pre&gt;&lt;code
        /// class=&quot;http&quot;&gt;PUT /EvriNia/PIN/{aid} HTTP
        /// /1.1 Accept:
        /// application/json&lt;/code&gt;&lt;/pre&gt;
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// </param>
        /// <param name='pin'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// </returns>
        public static async Task<PINModel> PutAsync(this IPIN operations, string aid, string pin, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The pin string is passed through unchanged. Any format rules for it are left to the
            // operation implementation and the server.
            return (await operations.PutWithOperationResponseAsync(aid, pin, cancellationToken).ConfigureAwait(false)).Body;
        }

    }
}
