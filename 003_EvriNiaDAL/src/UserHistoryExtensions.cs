namespace EvriNia.DAL
{
    using Microsoft.Rest;
    using Models;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for UserHistory.
    /// </summary>
    public static class UserHistoryExtensions
    {
            /// <summary>
            /// Get User History of Downloads and Views
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='aid'>
            /// OAuth Token / ACCOUNT PIN or operator PIN / AID - Account ID
            /// </param>
            /// <param name='profileid'>
            /// Sub-Account / Profile ID
            /// </param>
            /// <param name='take'>
            /// Rows per page
            /// </param>
            /// <param name='skip'>
            /// using combination of cat and sub, must have value minimum of 1 in
            /// order to enter the condition - Cat Note: an Episode should have
            /// always the cat param - Sub
            /// </param>
            /// <param name='abr'>
            /// the thumbnail type parameter to be used at filter to filter the
            /// result based on (h for half, f for full)
            /// </param>
            public static UserHistoryModel Get(this IUserHistory operations, string aid, int profileid, System.Nullable<int> take = default(System.Nullable<int>), System.Nullable<int> skip = default(System.Nullable<int>), string abr = default(string))
            {
                // Blocking wrapper over GetAsync, run on the thread pool to avoid capturing the
                // caller's context. Omitted optional arguments stay null and are left out of the
                // query.
                return System.Threading.Tasks.Task.Factory.StartNew(s => ((IUserHistory)s).GetAsync(aid, profileid, take, skip, abr), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get User History of Downloads and Views
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='aid'>
            /// OAuth Token / ACCOUNT PIN or operator PIN / AID - Account ID
            /// </param>
            /// <param name='profileid'>
            /// Sub-Account / Profile ID
            /// </param>
            /// <param name='take'>
            /// Rows per page
            /// </param>
            /// <param name='skip'>
            /// using combination of cat and sub, must have value minimum of 1 in
            /// order to enter the condition - Cat Note: an Episode should have
            /// always the cat param - Sub
            /// </param>
            /// <param name='abr'>
            /// the thumbnail type parameter to be used at filter to filter the
            /// result based on (h for half, f for full)
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<UserHistoryModel> GetAsync(this IUserHistory operations, string aid, int profileid, System.Nullable<int> take = default(System.Nullable<int>), System.Nullable<int> skip = default(System.Nullable<int>), string abr = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Passes the arguments through unchanged and returns just the deserialized body.
                return (await operations.GetWithOperationResponseAsync(aid, profileid, take, skip, abr, cancellationToken).ConfigureAwait(false)).Body;
            }
    }
}
