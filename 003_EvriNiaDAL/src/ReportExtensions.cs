using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for ReportOperations.
    /// </summary>
    public static partial class ReportExtensions
    {
            /// <summary>
            /// Starts to generate report file based on *Report.json file.
            /// Document provides file URL without fully qualified domain
            /// name.
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IReport.
            /// </param>
            public static string Post(this IReport operations)
            {
                // Unlike the other blocking wrappers, this waits directly on PostAsync without
                // moving it to the thread pool, so calling it on a thread with a single-threaded
                // synchronization context may deadlock.
                return operations.PostAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Starts to generate report file based on *Report.json file.
            /// Document provides file URL without fully qualified domain
            /// name.
            /// </summary>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IReport.
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            public static async Task<string> PostAsync(this IReport operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Returns the indented JSON text of the reply, or null for an empty body.
                return (await operations.PostWithOperationResponseAsync(cancellationToken).ConfigureAwait(false)).Body;
            }
    }
}
