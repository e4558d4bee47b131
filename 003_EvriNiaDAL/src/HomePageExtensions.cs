using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for HomePage.
    /// </summary>
    public static class HomePageExtensions
    {
        /// <summary>
        /// Provides the object home page composed by a list of content categories.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static EvriNia.DAL.Models.HomePageModel Get(this IHomePage operations, int? profileid = default(int?), int? take = default(int?), int? skip = default(int?), string abr = default(string), string aid = default(string))
        {
            return Task.Factory.StartNew(s => ((IHomePage)s).GetAsync(profileid, take, skip, abr, aid), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Provides the object home page composed by a list of content categories.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token for the request.
        /// </param>
        public static async Task<EvriNia.DAL.Models.HomePageModel> GetAsync(this IHomePage operations, int? profileid = default(int?), int? take = default(int?), int? skip = default(int?), string abr = default(string), string aid = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            return (await operations.GetWithOperationResponseAsync(profileid, take, skip, abr, aid, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
