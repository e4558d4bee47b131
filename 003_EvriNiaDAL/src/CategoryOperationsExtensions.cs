using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for CategoryOperations.
    /// </summary>
    public static class CategoryOperationsExtensions
    {
        /// <summary>
        /// Get a category contents based on the category ID.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static EvriNia.DAL.Models.CategoryModel Get(this ICategoryOperations operations, int id, int? profileid = default(int?), string abr = default(string), string aid = default(string), bool? isFullContent = default(bool?))
        {
            return Task.Factory.StartNew(s => ((ICategoryOperations)s).GetAsync(id, profileid, abr, aid, isFullContent), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get a category contents based on the category ID.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token for the request.
        /// </param>
        public static async Task<EvriNia.DAL.Models.CategoryModel> GetAsync(this ICategoryOperations operations, int id, int? profileid = default(int?), string abr = default(string), string aid = default(string), bool? isFullContent = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
        {
            return (await operations.GetWithOperationResponseAsync(id, profileid, abr, aid, isFullContent, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
