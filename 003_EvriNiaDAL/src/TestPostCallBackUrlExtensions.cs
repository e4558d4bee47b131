namespace EvriNia.DAL
{
    using Microsoft.Rest;
    using Models;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for TestPostCallBackUrl.
    /// </summary>
    public static class TestPostCallBackUrlExtensions
    {
            /// <summary>
            /// Test Post Call Back Url
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static BaseModel Post(this ITestPostCallBackUrl operations)
            {
                // Runs the async call on the thread pool and blocks for the result. Because the
                // work starts off the caller's synchronization context, the blocking wait does not
                // deadlock a UI thread. GetResult rethrows the original exception rather than an
                // AggregateException. No cancellation token can be passed here.
                return System.Threading.Tasks.Task.Factory.StartNew(s => ((ITestPostCallBackUrl)s).PostAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Test Post Call Back Url
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<BaseModel> PostAsync(this ITestPostCallBackUrl operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Discards the request and response and returns only the deserialized body. That
                // body is never null on success.
                return (await operations.PostWithOperationResponseAsync(cancellationToken).ConfigureAwait(false)).Body;
            }
    }
}
