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
    /// Extension methods for Search.
    /// </summary>
    public static class SearchExtensions
    {
        /// <summary>
        /// Search item in ressources using a query
        /// </summary>
        /// <remarks>
        /// Search item in ressources using a query
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// Application id
        /// </param>
        /// <param name='q'>
        /// The search query
        /// </param>
        /// <param name='profileid'>
        /// User profile
        /// </param>
        /// <param name='a'>
        /// application
        /// </param>
        /// <param name='c'>
        /// the category
        /// </param>
        /// <param name='s'>
        /// the season
        /// </param>
        /// <param name='o'>
        /// ordering
        /// </param>
        /// <param name='take'>
        /// the number of items to return (default 10).
        /// </param>
        /// <param name='skip'>
        /// the number of items to skip (default: 0)
        /// </param>
        /// <param name='abr'>
        /// Abreviation is audio or subtitle abreviation on our languages
        /// </param>
        /// <param name='isFullContent'>
        /// Set true to have the one file for each detail page content (ex :
        /// /Terminal-de-films/_{ID}_.json)
        /// </param>
        public static SearchModel Get(this ISearch operations, string aid, string q, int profileid, string a = default(string), string c = default(string), int? s = default(int?), string o = default(string), int? take = default(int?), int? skip = default(int?), string abr = default(string), bool? isFullContent = default(bool?))
        {
            // The lambda parameter is named ss because s is already the season argument captured
            // in the closure; renaming it to s would not compile.
            return Task.Factory.StartNew(ss => ((ISearch)ss).GetAsync(aid, q, profileid, a, c, s, o, take, skip, abr, isFullContent), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Search item in ressources using a query
        /// </summary>
        /// <remarks>
        /// Search item in ressources using a query
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='aid'>
        /// Application id
        /// </param>
        /// <param name='q'>
        /// The search query
        /// </param>
        /// <param name='profileid'>
        /// User profile
        /// </param>
        /// <param name='a'>
        /// application
        /// </param>
        /// <param name='c'>
        /// the category
        /// </param>
        /// <param name='s'>
        /// the season
        /// </param>
        /// <param name='o'>
        /// ordering
        /// </param>
        /// <param name='take'>
        /// the number of items to return (default 10).
        /// </param>
        /// <param name='skip'>
        /// the number of items to skip (default: 0)
        /// </param>
        /// <param name='abr'>
        /// Abreviation is audio or subtitle abreviation on our languages
        /// </param>
        /// <param name='isFullContent'>
        /// Set true to have the one file for each detail page content (ex :
        /// /Terminal-de-films/_{ID}_.json)
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<SearchModel> GetAsync(this ISearch operations, string aid, string q, int profileid, string a = default(string), string c = default(string), int? s = default(int?), string o = default(string), int? take = default(int?), int? skip = default(int?), string abr = default(string), bool? isFullContent = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns only the body; a non-200 status throws HttpOperationException from the inner
            // call.
            return (await operations.GetWithOperationResponseAsync(aid, q, profileid, a, c, s, o, take, skip, abr, isFullContent, cancellationToken).ConfigureAwait(false)).Body;
        }
    }
}
