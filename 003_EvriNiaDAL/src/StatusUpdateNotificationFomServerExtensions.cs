namespace EvriNia.DAL
{
    using Microsoft.Rest;
    using Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for StatusUpdateNotificationFomServer.
    /// </summary>
    public static class StatusUpdateNotificationFomServerExtensions
    {
        /// <summary>
        /// Receive Notification From Server
        /// </summary>
        /// <remarks>
        /// Receive Notification From Server
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static ResponseAppleStoreStatus Post(this IStatusUpdateNotificationFomServer operations)
        {
            // Blocks the caller on the default scheduler until the POST finishes; exceptions are
            // rethrown unwrapped.
            return Task.Factory.StartNew(s => ((IStatusUpdateNotificationFomServer)s).PostAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Receive Notification From Server
        /// </summary>
        /// <remarks>
        /// Receive Notification From Server
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<ResponseAppleStoreStatus> PostAsync(this IStatusUpdateNotificationFomServer operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only the deserialized ResponseAppleStoreStatus is returned; the HTTP response is
            // dropped.
            return (await operations.PostWithOperationResponseAsync(cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
