using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for Filter.
    /// </summary>
    public static class FilterExtensions
    {
        /// <summary>
        /// Provides the filter bar configuration.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static EvriNia.DAL.Models.FilterModel Get(this IFilter operations)
        {
            return Task.Factory.StartNew(s => ((IFilter)s).GetAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Provides the filter bar configuration.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token for the request.
        /// </param>
        public static async Task<EvriNia.DAL.Models.FilterModel> GetAsync(this IFilter operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            return (await operations.GetWithOperationResponseAsync(cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
