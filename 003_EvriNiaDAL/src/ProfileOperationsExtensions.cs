using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for ProfileOperations.
    /// </summary>
    public static class ProfileOperationsExtensions
    {
            /// <summary>
            /// Deletes a specific profile
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IProfileOperations.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='id'>
            /// Profile ID to be deleted
            /// </param>
            public static ProfileModel Delete(this IProfileOperations operations, string aid, int id)
            {
                // Runs the async call on the default pool scheduler and blocks for its result, so
                // a caller with a single-threaded synchronization context does not deadlock
                // waiting on itself. GetAwaiter().GetResult() rethrows the original exception
                // rather than wrapping it in an AggregateException.
                return Task.Factory.StartNew(s => ((IProfileOperations)s).DeleteAsync(aid, id), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Deletes a specific profile
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IProfileOperations.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='id'>
            /// Profile ID to be deleted
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            public static async Task<ProfileModel> DeleteAsync(this IProfileOperations operations, string aid, int id, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Returns only the body and drops the HTTP request and response; callers needing
                // status or headers must call DeleteWithOperationResponseAsync directly. Any
                // non-200 reply throws before this line is reached.
                return (await operations.DeleteWithOperationResponseAsync(aid, id, cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Gets a profile by the given profile id.
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IProfileOperations.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='id'>
            /// Profile ID to get profile for.
            /// </param>
            public static ProfileModel Get(this IProfileOperations operations, string aid, int id)
            {
                // The operations object is passed as task state and cast back, so the lambda
                // captures only the arguments; the blocking wait follows the same
                // deadlock-avoiding pattern as Delete.
                return Task.Factory.StartNew(s => ((IProfileOperations)s).GetAsync(aid, id), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets a profile by the given profile id.
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IProfileOperations.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='id'>
            /// Profile ID to get profile for.
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            public static async Task<ProfileModel> GetAsync(this IProfileOperations operations, string aid, int id, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Returns the deserialized body only; a 200 reply with an empty body still yields
                // a ProfileModel, not null, if the underlying operation follows the same pattern
                // as the other operations here.
                return (await operations.GetWithOperationResponseAsync(aid, id, cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Post a new profile
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IProfileOperations.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            public static ProfileModel Post(this IProfileOperations operations, string aid, string name, string agegroup = default(string), int? dailyplaytime = default(int?), bool? games = default(bool?), bool? fairytales = default(bool?), bool? lullabies = default(bool?), bool? audiobooks = default(bool?), string dob = default(string), bool? filterByAgeGroup = default(bool?), string gender = default(string), bool? filterByGender = default(bool?))
            {
                // Blocking wrapper over PostAsync. Optional arguments left at their defaults are
                // forwarded as null, and no cancellation token can be given, so the wait cannot be
                // cancelled from here.
                return Task.Factory.StartNew(s => ((IProfileOperations)s).PostAsync(aid, name, agegroup, dailyplaytime, games, fairytales, lullabies, audiobooks, dob, filterByAgeGroup, gender, filterByGender), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Post a new profile
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IProfileOperations.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            public static async Task<ProfileModel> PostAsync(this IProfileOperations operations, string aid, string name, string agegroup = default(string), int? dailyplaytime = default(int?), bool? games = default(bool?), bool? fairytales = default(bool?), bool? lullabies = default(bool?), bool? audiobooks = default(bool?), string dob = default(string), bool? filterByAgeGroup = default(bool?), string gender = default(string), bool? filterByGender = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Every optional profile setting is forwarded unchanged, in the same order as the
                // parameter list; reordering either list silently swaps values of the same type,
                // such as the bool? flags.
                return (await operations.PostWithOperationResponseAsync(aid, name, agegroup, dailyplaytime, games, fairytales, lullabies, audiobooks, dob, filterByAgeGroup, gender, filterByGender, cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Modify a profile
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IProfileOperations.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='id'>
            /// Profile ID to modify
            /// </param>
            public static ProfileModel Put(this IProfileOperations operations, string aid, int id, string name = default(string), string agegroup = default(string), int? dailyplaytime = default(int?), bool? games = default(bool?), bool? fairytales = default(bool?), bool? lullabies = default(bool?), bool? audiobooks = default(bool?), string dob = default(string), bool? filterByAgeGroup = default(bool?), string gender = default(string), bool? filterByGender = default(bool?))
            {
                // Blocking wrapper over PutAsync; the null defaults for name and the other
                // settings are forwarded as they stand, and nothing here checks which of them were
                // set.
                return Task.Factory.StartNew(s => ((IProfileOperations)s).PutAsync(aid, id, name, agegroup, dailyplaytime, games, fairytales, lullabies, audiobooks, dob, filterByAgeGroup, gender, filterByGender), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Modify a profile
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IProfileOperations.
            /// </param>
            /// <param name='aid'>
            /// Account ID
            /// </param>
            /// <param name='id'>
            /// Profile ID to modify
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            public static async Task<ProfileModel> PutAsync(this IProfileOperations operations, string aid, int id, string name = default(string), string agegroup = default(string), int? dailyplaytime = default(int?), bool? games = default(bool?), bool? fairytales = default(bool?), bool? lullabies = default(bool?), bool? audiobooks = default(bool?), string dob = default(string), bool? filterByAgeGroup = default(bool?), string gender = default(string), bool? filterByGender = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Forwards arguments positionally; the several bool? and string parameters share
                // types, so a misordered argument compiles without error.
                return (await operations.PutWithOperationResponseAsync(aid, id, name, agegroup, dailyplaytime, games, fairytales, lullabies, audiobooks, dob, filterByAgeGroup, gender, filterByGender, cancellationToken).ConfigureAwait(false)).Body;
            }
    }
}
