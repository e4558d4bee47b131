namespace EvriNia.DAL
{
    using Microsoft.Rest;
    using Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for SearchAutocomplete.
    /// </summary>
    public static class SearchAutocompleteExtensions
    {
        /// <summary>
        /// Search for autocomplete words. Use the last word after the last space
        /// from the user to autocomplete it
        /// </summary>
        /// <remarks>
        /// Search for autocomplete words. Use the last word after the last space
        /// from the user to autocomplete it
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// Application id
        /// </param>
        /// <param name='profileid'>
        /// User profile
        /// </param>
        /// <param name='searchedWord'>
        /// the complet word searched by the user (from the first letter to the
        /// current letter)
        /// </param>
        public static SearchAutocompleteModel Get(this ISearchAutocomplete operations, string aid, int profileid, string searchedWord = default(string), int? sizeResult = default(int?))
        {
            // Blocks the caller on the thread pool, like the other sync wrappers, so it does not
            // deadlock on a UI synchronization context. Exceptions surface unwrapped.
            return Task.Factory.StartNew(s => ((ISearchAutocomplete)s).GetAsync(aid, profileid, searchedWord, sizeResult), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Search for autocomplete words. Use the last word after the last space
        /// from the user to autocomplete it
        /// </summary>
        /// <remarks>
        /// Search for autocomplete words. Use the last word after the last space
        /// from the user to autocomplete it
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// Application id
        /// </param>
        /// <param name='profileid'>
        /// User profile
        /// </param>
        /// <param name='searchedWord'>
        /// the complet word searched by the user (from the first letter to the
        /// current letter)
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<SearchAutocompleteModel> GetAsync(this ISearchAutocomplete operations, string aid, int profileid, string searchedWord = default(string), int? sizeResult = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns only the body. Null searchedWord and sizeResult are forwarded as null, so
            // they are omitted from the request.
            return (await operations.GetWithOperationResponseAsync(aid, profileid, searchedWord, sizeResult, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
