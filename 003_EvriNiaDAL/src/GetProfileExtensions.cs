using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for GetProfile.
    /// </summary>
    public static class GetProfileExtensions
    {
        /// <summary>
        /// Set the profile id of a user.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static EvriNia.DAL.Models.ProfileModel Post(this IGetProfile operations, string aid, int id)
        {
            return Task.Factory.StartNew(s => ((IGetProfile)s).PostAsync(aid, id), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Set the profile id of a user.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token for the request.
        /// </param>
        public static async Task<EvriNia.DAL.Models.ProfileModel> PostAsync(this IGetProfile operations, string aid, int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return (await operations.PostWithOperationResponseAsync(aid, id, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
