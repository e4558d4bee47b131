using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for RatingOperations.
    /// </summary>
    public static class RatingExtensions
    {
            /// <summary>
            /// Post a rating
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IRating.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='id'>
            /// Asset ID
            /// </param>
            /// <param name='rating'>
            /// Rating
            /// </param>
            public static RatingModel Post(this IRating operations, string aid, int id, int profileid, int rating)
            {
                // Blocking wrapper; no cancellation token is passed, so the call cannot be
                // cancelled from here.
                return Task.Factory.StartNew(s => ((IRating)s).PostAsync(aid, id, profileid, rating), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Post a rating
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IRating.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='id'>
            /// Asset ID
            /// </param>
            /// <param name='rating'>
            /// Rating
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            public static async Task<RatingModel> PostAsync(this IRating operations, string aid, int id, int profileid, int rating, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The profileid argument sits between id and rating; both neighbours are ints, so
                // a swapped order still compiles.
                return (await operations.PostWithOperationResponseAsync(aid, id, profileid, rating, cancellationToken).ConfigureAwait(false)).Body;
            }
    }
}
