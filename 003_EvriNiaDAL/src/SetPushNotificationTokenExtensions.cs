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
    /// Extension methods for SetPushNotificationToken.
    /// </summary>
    public static class SetPushNotificationTokenExtensions
    {
        /// <summary>
        /// Set Push Notification Token for an User
        /// </summary>
        /// <remarks>
        /// Set Push Notification Token for an User
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='mid'>
        /// MSISDN
        /// </param>
        /// <param name='operationSystem'>
        /// Operation System :{Android|iOS|Windows}
        /// </param>
        /// <param name='pushNotificationToken'>
        /// Push Notification Token
        /// </param>
        public static BaseModel Post(this ISetPushNotificationToken operations, string mid, string operationSystem, string pushNotificationToken)
        {
            // Blocks the caller on a pool thread until registration completes; failures are
            // rethrown unwrapped.
            return Task.Factory.StartNew(s => ((ISetPushNotificationToken)s).PostAsync(mid, operationSystem, pushNotificationToken), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Set Push Notification Token for an User
        /// </summary>
        /// <remarks>
        /// Set Push Notification Token for an User
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='mid'>
        /// MSISDN
        /// </param>
        /// <param name='operationSystem'>
        /// Operation System :{Android|iOS|Windows}
        /// </param>
        /// <param name='pushNotificationToken'>
        /// Push Notification Token
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<BaseModel> PostAsync(this ISetPushNotificationToken operations, string mid, string operationSystem, string pushNotificationToken, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns only the BaseModel body; null arguments throw ArgumentNullException from the
            // inner call before any request is made.
            return (await operations.PostWithOperationResponseAsync(mid, operationSystem, pushNotificationToken, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
