/*
 * Wraps two calls on the EvriNia/TMP/OTP path of the client's base address: a GET that carries an
 * msisdn and an otp value as path segments, and a POST that carries only the msisdn. Both methods
 * run the same sequence: null-check the arguments, optionally open a trace, build an absolute URL,
 * let the client's credentials decorate the request, send it through the client's HttpClient,
 * throw on any status other than 200 and turn the reply into an OTPModel. Nothing is kept between
 * calls; the only shared state is the client's BaseUri, Credentials and HttpClient, and this code
 * imposes no order between the two methods.
 */
using System;
using System.Collections.Generic;
using System.Net;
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
    /// Operations for managing OTP.
    /// </summary>
    internal class OTP : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IOTP
    {
        /// <summary>
        /// Initializes a new instance of the OTP class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal OTP(TelecomVASAPI client)
        {
            // The client is stored as given and consulted at every call, so its current BaseUri,
            // Credentials and HttpClient are the ones each request uses.
            _client = client;
        }
        
        private TelecomVASAPI _client;
        
        /// <summary>
        /// Gets a reference to the TelecomVASAPI.
        /// </summary>
        public TelecomVASAPI Client
        {
            get { return _client; }
        }
        
        /// <summary>
        /// Verify OTP
        /// </summary>
        /// <remarks>
        /// OTP verification
        /// </remarks>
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
        /// A standard service response including an HTTP status code and
        /// request ID.
        /// </return>
        public async Task<Microsoft.Rest.HttpOperationResponse<OTPModel>> GetWithOperationResponseAsync(string msisdn, string otp, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (msisdn == null)
            {
                // Both values become path segments, so a null one stops the call here, before
                // tracing or network work begins.
                throw new ArgumentNullException("msisdn");
            }
            if (otp == null)
            {
                // An empty otp is not rejected: it yields a URL that ends with a slash right after
                // the escaped msisdn.
                throw new ArgumentNullException("otp");
            }

            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // Reading IsEnabled once keeps every trace call of this invocation consistent, even if
            // tracing is toggled while the request runs.
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("msisdn", msisdn);
                // The otp value is never handed to the trace listeners; the fixed text "****" is
                // recorded in its place, while msisdn is recorded as given.
                tracingParameters.Add("otp", "****");
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
            }

            // Construct URL
            string url = "";
            url += "/EvriNia/TMP/OTP/";
            // Each value is escaped as one path segment, so a "/" or "+" inside it becomes "%2F"
            // or "%2B" and cannot split or merge segments; msisdn "123" with otp "45 6" gives
            // "EvriNia/TMP/OTP/123/45%206".
            url += Uri.EscapeDataString(msisdn);
            url += "/";
            url += Uri.EscapeDataString(otp);
            string _baseUrl = this.Client.BaseUri.AbsoluteUri;
            // A trailing slash is removed from the base so that the single slash added when
            // joining does not double up.
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            // The path literal starts with '/', so this check always succeeds and the leading
            // slash is always dropped before the join.
            if (url[0] == '/')
            {
                url = url.Substring(1);
            }
            url = _baseUrl + "/" + url;
            // Escaped values already contain "%20" instead of spaces, so only spaces in the base
            // address part can be affected here.
            url = url.Replace(" ", "%20");

            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = HttpMethod.Get;
            _httpRequest.RequestUri = new Uri(url);

            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // If the token is already cancelled the call ends here, before the credentials
                // process the request.
                cancellationToken.ThrowIfCancellationRequested();
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }

            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            // The token is checked once more right before sending and is also passed to SendAsync,
            // so cancellation during the transfer aborts it too.
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            // A final cancellation check comes after the status is captured and before the body is
            // read in full as a string.
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Exactly 200 is the only accepted status; any other code, even another 2xx, throws
            // with the request and response attached and no parsed body.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;
                ex.Body = null;
                if (_shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(_invocationId, ex);
                }
                throw ex;
            }

            // Create Result
            var _result = new Microsoft.Rest.HttpOperationResponse<OTPModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // Non-200 replies have already thrown, so this branch always runs; an empty body
                // leaves a default OTPModel rather than null, and text that is not JSON makes
                // JToken.Parse throw.
                OTPModel resultModel = new OTPModel();
                JToken resultValue = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    resultValue = JToken.Parse(_responseContent);
                }
                if (resultValue != null)
                {
                    resultModel.DeserializeJson(resultValue);
                }
                _result.Body = resultModel;
            }
            if (_shouldTrace)
            {
                // Exit closes the trace under the same invocation id that Enter opened.
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
        
        /// <summary>
        /// Generate OTP
        /// </summary>
        /// <remarks>
        /// OTP generation
        /// </remarks>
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
        /// A standard service response including an HTTP status code and
        /// request ID.
        /// </return>
        public async Task<Microsoft.Rest.HttpOperationResponse<OTPModel>> PostWithOperationResponseAsync(string msisdn, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (msisdn == null)
            {
                // msisdn is the only input and the only path segment; null stops the call here,
                // while an empty string gives a URL ending in "OTP/".
                throw new ArgumentNullException("msisdn");
            }

            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                // This call takes no secret argument, so msisdn is the only value placed in the
                // trace parameters.
                tracingParameters.Add("msisdn", msisdn);
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }

            // Construct URL
            string url = "";
            url += "/EvriNia/TMP/OTP/";
            // Escaping keeps msisdn a single segment, so "+1 2" becomes "%2B1%202" rather than
            // adding characters with path meaning.
            url += Uri.EscapeDataString(msisdn);
            string _baseUrl = this.Client.BaseUri.AbsoluteUri;
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            // The path literal begins with '/', so this branch always strips it before the base
            // and path are joined with one slash.
            if (url[0] == '/')
            {
                url = url.Substring(1);
            }
            url = _baseUrl + "/" + url;
            url = url.Replace(" ", "%20");

            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            // The POST carries no content: HttpRequestMessage.Content stays unset and all input
            // travels in the URL path.
            _httpRequest.Method = HttpMethod.Post;
            _httpRequest.RequestUri = new Uri(url);

            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // Cancellation is honoured before credential processing, so a cancelled call never
                // reaches the credentials.
                cancellationToken.ThrowIfCancellationRequested();
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }

            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // The same token passed here lets cancellation interrupt the network transfer as well.
            HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only exactly 200 is success; other codes throw an HttpOperationException holding the
            // request and response.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;
                ex.Body = null;
                if (_shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(_invocationId, ex);
                }
                throw ex;
            }

            // Create Result
            var _result = new Microsoft.Rest.HttpOperationResponse<OTPModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // Reaching this point means the status was 200; an empty body still yields a new
                // OTPModel, and only non-empty text is parsed and passed to DeserializeJson.
                OTPModel resultModel = new OTPModel();
                JToken resultValue = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    resultValue = JToken.Parse(_responseContent);
                }
                if (resultValue != null)
                {
                    resultModel.DeserializeJson(resultValue);
                }
                _result.Body = resultModel;
            }
            if (_shouldTrace)
            {
                // The result is traced under the invocation id created when this call was entered.
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
    }
}
