namespace EvriNia.DAL
{
  using Microsoft.Rest;
  using Models;
  using System.Threading;
  using System.Threading.Tasks;

  /// <summary>
  /// Extension methods for Bookmark.
  /// </summary>
  public static class BookmarkExtensions
  {
    /// <summary>
    /// ดึงเฉพาะ bookmarks มาใช้
    /// </summary>
    /// <param name='operations'>
    /// The operations group for this extension method.
    /// </param>
    public static BookmarkModel Get(this IBookmark operations, string aid, int id, int profileid)
    {
      // Runs the async call on the default scheduler and blocks on it, so the call is safe to make
      // from a thread with a synchronization context; exceptions come back unwrapped.
      return Task.Factory.StartNew(s => ((IBookmark)s).GetAsync(aid, id, profileid), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
    }

    /// <summary>
    /// ดึงเฉพาะ bookmarks มาใช้
    /// </summary>
    /// <param name='operations'>
    /// The operations group for this extension method.
    /// </param>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    public static async Task<BookmarkModel> GetAsync(this IBookmark operations, string aid, int id, int profileid, CancellationToken cancellationToken = default(CancellationToken))
    {
      // Returns only the body; the HTTP response is not exposed through this form.
      return (await operations.GetWithOperationResponseAsync(aid, id, profileid, cancellationToken).ConfigureAwait(false)).Body;
    }

    /// <summary>
    /// ดึงเฉพาะ bookmarks มาใช้
    /// </summary>
    /// <param name='operations'>
    /// The operations group for this extension method.
    /// </param>
    public static BookmarkModel Post(this IBookmark operations, string aid, int id, int profileid, int bookmark)
    {
      // Arguments are captured by the closure, and validation of aid happens inside the async
      // call.
      return Task.Factory.StartNew(s => ((IBookmark)s).PostAsync(aid, id, profileid, bookmark), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
    }

    /// <summary>
    /// ดึงเฉพาะ bookmarks มาใช้
    /// </summary>
    /// <param name='operations'>
    /// The operations group for this extension method.
    /// </param>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    public static async Task<BookmarkModel> PostAsync(this IBookmark operations, string aid, int id, int profileid, int bookmark, CancellationToken cancellationToken = default(CancellationToken))
    {
      // The body is returned as parsed from the server reply to the save, not the bookmark value
      // that was passed in.
      return (await operations.PostWithOperationResponseAsync(aid, id, profileid, bookmark, cancellationToken).ConfigureAwait(false)).Body;
    }
  }
}
