using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for Catalogue.
    /// </summary>
    public static class CatalogueExtensions
    {
        /// <summary>
        /// Get a category content list.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static EvriNia.DAL.Models.CatalogueModel Get(this ICatalogue operations, int id, int? profileid = default(int?), string videoFormat = default(string), bool? includerecommended = default(bool?), int? take = default(int?), int? skip = default(int?), string aid = default(string), bool? isFeedRequired = default(bool?))
        {
            return Task.Factory.StartNew(s => ((ICatalogue)s).GetAsync(id, profileid, videoFormat, includerecommended, take, skip, aid, isFeedRequired), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get a category content list.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token for the request.
        /// </param>
        public static async Task<EvriNia.DAL.Models.CatalogueModel> GetAsync(this ICatalogue operations, int id, int? profileid = default(int?), string videoFormat = default(string), bool? includerecommended = default(bool?), int? take = default(int?), int? skip = default(int?), string aid = default(string), bool? isFeedRequired = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
        {
            return (await operations.GetWithOperationResponseAsync(id, profileid, videoFormat, includerecommended, take, skip, aid, isFeedRequired, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
