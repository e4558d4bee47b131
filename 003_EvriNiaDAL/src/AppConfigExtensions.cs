namespace EvriNia.DAL
{
  using Microsoft.Rest;
  using Models;
  using System.Threading;
  using System.Threading.Tasks;

  /// <summary>
  /// Extension methods for AppConfig.
  /// </summary>
  public static class AppConfigExtensions
  {
    /// <summary>
    /// เงื่อนไขต่างๆเบื้องต้น เช่น 1. SALTs  2. AES Key 3. RSA Public Key
    /// </summary>
    public static AppConfigModel Get(this IAppConfig operations)
    {
      // The blocking form starts the async call on the default scheduler so its continuations do
      // not need the caller's synchronization context, avoiding a deadlock when called from a UI
      // thread. Unwrap plus GetResult rethrows the original exception rather than an
      // AggregateException.
      return Task.Factory.StartNew(s => ((IAppConfig)s).GetAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
    }

    /// <summary>
    /// เงื่อนไขต่างๆเบื้องต้น เช่น 1. SALTs  2. AES Key 3. RSA Public Key
    /// </summary>
    /// <param name='operations'>
    /// The operations group for this extension method.
    /// </param>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    public static async Task<AppConfigModel> GetAsync(this IAppConfig operations, CancellationToken cancellationToken = default(CancellationToken))
    {
      // Only the deserialized body is returned; the request and response objects are dropped, so
      // callers needing status or headers must use GetWithOperationResponseAsync.
      return (await operations.GetWithOperationResponseAsync(cancellationToken).ConfigureAwait(false)).Body;
    }

    /// <summary>
    /// เรียกเพื่อรหัส Link ต่างๆ
    /// </summary>
    /// <param name='operations'>
    /// The operations group for this extension method.
    /// </param>
    /// <param name='so'>
    /// String (เช่น รหัส LINK)
    /// </param>
    /// <param name='version'>
    /// String เป็น version ตอนนี้ = xx08.ff
    /// </param>
    public static AppConfigModel Post(this IAppConfig operations, string so, string version)
    {
      // so and version are captured by the lambda while operations goes in as the state argument;
      // null checks happen inside the async call and surface here as ArgumentNullException.
      return Task.Factory.StartNew(s => ((IAppConfig)s).PostAsync(so, version), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
    }

    /// <summary>
    /// เรียกเพื่อรหัส Link ต่างๆ
    /// </summary>
    /// <param name='operations'>
    /// The operations group for this extension method.
    /// </param>
    /// <param name='so'>
    /// String (เช่น รหัส LINK)
    /// </param>
    /// <param name='version'>
    /// String เป็น version ตอนนี้ = xx08.ff
    /// </param>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    public static async Task<AppConfigModel> PostAsync(this IAppConfig operations, string so, string version, CancellationToken cancellationToken = default(CancellationToken))
    {
      // Returns the body only; a non-200 status has already thrown before this point.
      return (await operations.PostWithOperationResponseAsync(so, version, cancellationToken).ConfigureAwait(false)).Body;
    }
  }
}
