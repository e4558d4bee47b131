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
    /// Synchronous and asynchronous wrappers over IPINVerification that return only the
    /// verification model.
    /// </summary>
    public static class PINVerificationExtensions
    {
            /// <summary>
            /// &lt;h2 id=&quot;catalog-pin-verification-verify&quot;&gt;Verify
            /// pin sent by subscriber&lt;/h2&gt;&lt;p&gt;This will verify pin.
            /// Returns true if pin is verified. Returns false if pin is
            /// mismatch with the pin set by the subscriber.&lt;/p&gt;&lt;p&gt;Example
            /// Usage&lt;/p&gt;&lt;pre&gt;&lt;code
            /// class=&quot;http&quot;&gt;POST
            /// /EvriNia/PINVerification/{aid}/{pin} HTTP /1.1
            /// Accept: text/plain&lt;/code&gt;&lt;/pre&gt;
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='aid'>
            /// </param>
            /// <param name='pin'>
            /// </param>
        public static PINVerificationModel Post(this IPINVerification operations, string aid, string pin)
        {
            // The call runs on the default scheduler and is blocked on, which avoids deadlocking a
            // caller with a synchronization context. Exceptions are rethrown unwrapped, and the
            // synchronous form cannot be cancelled.
            return Task.Factory.StartNew(s => ((IPINVerification)s).PostAsync(aid, pin), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
        
        /// <summary>
        /// &lt;h2 id=&quot;catalog-pin-verification-verify&quot;&gt;Verify
        /// pin sent by subscriber&lt;/h2&gt;&lt;p&gt;This will verify pin.
        /// Returns true if pin is verified. Returns false if pin is mismatch
        /// with the pin set by the subscriber.&lt;/p&gt;&lt;p&gt;Example
        /// Usage&lt;/p&gt;&lt;pre&gt;&lt;code
        /// class=&quot;http&quot;&gt;POST /EvriNia/PINVerification/{aid}/{pin}
        /// HTTP /1.1 Accept:
        /// text/plain&lt;/code&gt;&lt;/pre&gt;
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
        public static async Task<PINVerificationModel> PostAsync(this IPINVerification operations, string aid, string pin, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A mismatched pin comes back as a 200 response with a model. Only non-200 statuses
            // raise HttpOperationException.
            return (await operations.PostWithOperationResponseAsync(aid, pin, cancellationToken).ConfigureAwait(false)).Body;
        }

    }
}
