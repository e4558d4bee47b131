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
    /// Synchronous and asynchronous wrappers over IAccount that return only the response body.
    /// </summary>
    public static class AccountExtensions
    {
        /// <summary>
        /// Return the status of an account .
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// ID Required
        /// </param>
        public static string Get(this IAccount operations, string aid)
        {
            // Blocks on GetAsync run through the default scheduler, which avoids context
            // deadlocks. It returns the indented JSON text, or null for an empty reply.
            return System.Threading.Tasks.Task.Factory.StartNew(s => ((IAccount)s).GetAsync(aid), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Return the status of an account .
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// ID Required
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> GetAsync(this IAccount operations, string aid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The HTTP response is dropped. A non-200 reply throws HttpOperationException.
            return (await operations.GetWithOperationResponseAsync(aid, cancellationToken).ConfigureAwait(false)).Body;
        }

        /// <summary>
        /// Check account's suspended status and Create a new preference
        /// profile if user launch the app for the first time.
        /// </summary>
        /// <remarks>
        /// Accept terms condition
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// ID Required
        /// </param>
        public static AccountModel Post(this IAccount operations, string aid)
        {
            // Blocks the calling thread until the POST completes. No cancellation is possible on
            // this path.
            return System.Threading.Tasks.Task.Factory.StartNew(s => ((IAccount)s).PostAsync(aid), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Check account's suspended status and Create a new preference
        /// profile if user launch the app for the first time.
        /// </summary>
        /// <remarks>
        /// Accept terms condition
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// ID Required
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<AccountModel> PostAsync(this IAccount operations, string aid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // ConfigureAwait(false) lets the synchronous Post block without needing the caller's
            // context to resume.
            return (await operations.PostWithOperationResponseAsync(aid, cancellationToken).ConfigureAwait(false)).Body;
        }

    }
}
