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
    /// Synchronous and asynchronous wrappers over IIpAuthentication. Each wrapper returns only the
    /// deserialized body. The HTTP response is dropped.
    /// </summary>
    public static class IpAuthenticationExtensions
    {
        /// <summary>
        /// Authenthicate ip information for initial account
        /// </summary>
        /// <remarks>
        /// Authenthicate ip information for initial account
        /// </remarks>
        /// <param name='operations'>
        /// Operations
        /// </param>
        /// <param name='tim'>
        /// Flag query param
        /// </param>
        /// <param name='itunesID'>
        /// Itunes Id query param
        /// </param>
        public static IpAuthenticationModel Post_Func(this IIpAuthentication operations, bool? tim = default(bool?), string itunesID = default(string))
        {
            // Starts the async call on the default thread pool scheduler and blocks on the result.
            // Because the continuation does not run on the caller's synchronization context,
            // blocking here does not deadlock a UI thread. Unwrap flattens the Task<Task<T>> into
            // a single task. GetAwaiter().GetResult() rethrows the original exception rather than
            // an AggregateException. This path always uses CancellationToken.None.
            return System.Threading.Tasks.Task.Factory.StartNew(s => ((IIpAuthentication)s).PostAsync_func(tim, itunesID), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Authenthicate ip information for initial account
        /// </summary>
        /// <remarks>
        /// Authenthicate ip information for initial account
        /// </remarks>
        /// <param name='operations'>
        /// Operations
        /// </param>
        /// <param name='tim'>
        /// Flag query param
        /// </param>
        /// <param name='itunesID'>
        /// Itunes Id query param
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IpAuthenticationModel> PostAsync_func(this IIpAuthentication operations, bool? tim = default(bool?), string itunesID = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {            
                // A non-200 status surfaces here as HttpOperationException, and only a 200 reply
                // yields a Body. With an empty 200 reply, Body is a default IpAuthenticationModel,
                // not null.
                return (await operations.PostWithOperationResponseAsync_Func(tim, itunesID, cancellationToken).ConfigureAwait(false)).Body;          
	}



        /// <summary>
        /// Authenthicate ip information for initial account
        /// </summary>
        /// <remarks>
        /// Authenthicate ip information for initial account
        /// </remarks>
        /// <param name='operations'>
        /// Operations
        /// </param>
        /// <param name='tim'>
        /// Flag query param
        /// </param>
        /// <param name='itunesID'>
        /// Itunes Id query param
        /// </param>
        public static IpAuthenticationModel Post(this IIpAuthentication operations, bool? tim = default(bool?), string itunesID = default(string))
        {
            // This uses the same blocking pattern as Post_Func but calls the endpoint under
            // Client.BaseUri. The call cannot be cancelled.
            return System.Threading.Tasks.Task.Factory.StartNew(s => ((IIpAuthentication)s).PostAsync(tim, itunesID), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Authenthicate ip information for initial account
        /// </summary>
        /// <remarks>
        /// Authenthicate ip information for initial account
        /// </remarks>
        /// <param name='operations'>
        /// Operations
        /// </param>
        /// <param name='tim'>
        /// Flag query param
        /// </param>
        /// <param name='itunesID'>
        /// Itunes Id query param
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IpAuthenticationModel> PostAsync(this IIpAuthentication operations, bool? tim = default(bool?), string itunesID = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            // ConfigureAwait(false) keeps the continuation off the caller's context. The
            // synchronous Post depends on this to block safely.
            return (await operations.PostWithOperationResponseAsync(tim, itunesID, cancellationToken).ConfigureAwait(false)).Body;
        }

    }
}
