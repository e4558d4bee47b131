using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Extension methods for OTP.
    /// </summary>
    public static class OTPExtensions
    {
            /// <summary>
            /// Verify OTP
            /// </summary>
            /// <remarks>
            /// OTP verification
            /// </remarks>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IOTP.
            /// </param>
            /// <param name='msisdn'>
            /// Required.
            /// </param>
            /// <param name='otp'>
            /// Required.
            /// </param>
            /// <exception cref="Microsoft.Rest.HttpOperationException">
            /// Thrown when the operation returned an invalid status code
            /// </exception>
            /// <exception cref="Microsoft.Rest.SerializationException">
            /// Thrown when unable to deserialize the response
            /// </exception>
            /// <return>
            /// Model created for generate and verify O-T-P
            /// </return>
            public static OTPModel Get(this IOTP operations, string msisdn, string otp)
            {
                // The delegate is run on the default pool scheduler so that blocking here cannot
                // deadlock a caller with a single-threaded synchronization context. GetResult
                // rethrows the original exception, not an AggregateException.
                return Task.Factory.StartNew(s => ((IOTP)s).GetAsync(msisdn, otp), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Verify OTP
            /// </summary>
            /// <remarks>
            /// OTP verification
            /// </remarks>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IOTP.
            /// </param>
            /// <param name='msisdn'>
            /// Required.
            /// </param>
            /// <param name='otp'>
            /// Required.
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            /// <exception cref="Microsoft.Rest.HttpOperationException">
            /// Thrown when the operation returned an invalid status code
            /// </exception>
            /// <exception cref="Microsoft.Rest.SerializationException">
            /// Thrown when unable to deserialize the response
            /// </exception>
            /// <return>
            /// Model created for generate and verify O-T-P
            /// </return>
            public static async Task<OTPModel> GetAsync(this IOTP operations, string msisdn, string otp, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Status and headers are dropped; only the parsed model, never null on success, is
                // returned.
                Microsoft.Rest.HttpOperationResponse<OTPModel> _result = await operations.GetWithOperationResponseAsync(msisdn, otp, cancellationToken).ConfigureAwait(false);
                return _result.Body;
            }

            /// <summary>
            /// Generate OTP
            /// </summary>
            /// <remarks>
            /// OTP generation
            /// </remarks>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IOTP.
            /// </param>
            /// <param name='msisdn'>
            /// Required.
            /// </param>
            /// <exception cref="Microsoft.Rest.HttpOperationException">
            /// Thrown when the operation returned an invalid status code
            /// </exception>
            /// <exception cref="Microsoft.Rest.SerializationException">
            /// Thrown when unable to deserialize the response
            /// </exception>
            /// <return>
            /// Model created for generate and verify O-T-P
            /// </return>
            public static OTPModel Post(this IOTP operations, string msisdn)
            {
                // The blocking form of generation goes through the same pool thread hop as the
                // other blocking wrappers. It uses no cancellation token, so it waits until the
                // HTTP client completes or times out.
                return Task.Factory.StartNew(s => ((IOTP)s).PostAsync(msisdn), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Generate OTP
            /// </summary>
            /// <remarks>
            /// OTP generation
            /// </remarks>
            /// <param name='operations'>
            /// Reference to the EvriNia.DAL.IOTP.
            /// </param>
            /// <param name='msisdn'>
            /// Required.
            /// </param>
            /// <param name='cancellationToken'>
            /// Cancellation token.
            /// </param>
            /// <exception cref="Microsoft.Rest.HttpOperationException">
            /// Thrown when the operation returned an invalid status code
            /// </exception>
            /// <exception cref="Microsoft.Rest.SerializationException">
            /// Thrown when unable to deserialize the response
            /// </exception>
            /// <return>
            /// Model created for generate and verify O-T-P
            /// </return>
            public static async Task<OTPModel> PostAsync(this IOTP operations, string msisdn, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The status and headers are discarded; a status other than 200 has already
                // surfaced as an exception.
                Microsoft.Rest.HttpOperationResponse<OTPModel> _result = await operations.PostWithOperationResponseAsync(msisdn, cancellationToken).ConfigureAwait(false);
                return _result.Body;
            }

    }
}
