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
    /// Extension methods for Report.
    /// </summary>
    public static partial class ReportExtensions
    {
        /// <summary>
        /// Get a report that shows all the users with and without any action.
        /// </summary>
        /// <remarks>
        /// Get a report that shows all the users with and without any action.
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// Application id.
        /// </param>
        /// <param name='profileid'>
        /// User profile
        /// </param>
        /// <param name='startDate'>
        /// The start date used in the UsageData report (format ISO).
        /// Example:2015-10-09
        /// </param>
        /// <param name='endDate'>
        /// The end date used in the UsageData report (format ISO) .
        /// Exemple:2015-10-10
        /// </param>
        public static UsageDataReport Get(this IReport operations, string aid, int profileid, string startDate, string endDate)
        {
            // The synchronous wrapper starts the async call on the default thread pool scheduler
            // so its continuations never need the caller's synchronization context, which would
            // otherwise deadlock when the caller blocks on GetResult. GetAwaiter().GetResult()
            // rethrows the original exception instead of wrapping it in an AggregateException.
            return Task.Factory.StartNew(s => ((IReport)s).GetAsync(aid, profileid, startDate, endDate), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get a report that shows all the users with and without any action.
        /// </summary>
        /// <remarks>
        /// Get a report that shows all the users with and without any action.
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// Application id.
        /// </param>
        /// <param name='profileid'>
        /// User profile
        /// </param>
        /// <param name='startDate'>
        /// The start date used in the UsageData report (format ISO).
        /// Example:2015-10-09
        /// </param>
        /// <param name='endDate'>
        /// The end date used in the UsageData report (format ISO) .
        /// Exemple:2015-10-10
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<UsageDataReport> GetAsync(this IReport operations, string aid, int profileid, string startDate, string endDate, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only the deserialized body is returned, so the request, response and headers are
            // discarded; call GetWithOperationResponseAsync directly when they are needed.
            return (await operations.GetWithOperationResponseAsync(aid, profileid, startDate, endDate, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
