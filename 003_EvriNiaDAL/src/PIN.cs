/*
 * Wraps two calls on the EvriNia/PIN path of the client's base address: a GET that sends an aid as
 * one path segment, and a PUT that sends an aid and a pin as two segments. Each method null-checks
 * its arguments, optionally opens a trace, builds an absolute URL, lets the client's credentials
 * decorate the request, sends it through the client's HttpClient, throws on any status other than
 * 200 and turns the reply into a PINModel. Neither method keeps state of its own; both read
 * BaseUri, Credentials and HttpClient from the shared client, and this code requires no order
 * between them.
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
    /// Operations for managing PIN.
    /// </summary>
    internal class PIN : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IPIN
    {
        /// <summary>
        /// Initializes a new instance of the PIN class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal PIN(TelecomVASAPI client)
        {
            // The reference is kept as given and read on every request, so later changes to the
            // client's BaseUri, Credentials or HttpClient affect later calls.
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
        /// Retrieve PIN
        /// </summary>
        /// <remarks>
        /// Retrieve PIN associated with account ID
        /// </remarks>
        /// <param name='aid'>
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
        public async Task<Microsoft.Rest.HttpOperationResponse<PINModel>> GetWithOperationResponseAsync(string aid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // A null aid ends the call here, before tracing or any request is built; an empty
                // string passes and yields a URL ending in "PIN/".
                throw new ArgumentNullException("aid");
            }

            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // The tracing switch is read once so all trace calls for this invocation agree, even
            // if it changes mid-request.
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                // aid is traced as given, since this call has no secret argument to mask.
                tracingParameters.Add("aid", aid);
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
            }

            // Construct URL
            string url = "";
            url += "/EvriNia/PIN/";
            // Escaping keeps aid a single segment: "a/b c" becomes "a%2Fb%20c", so a slash inside
            // it cannot reach a different path.
            url += Uri.EscapeDataString(aid);
            string _baseUrl = this.Client.BaseUri.AbsoluteUri;
            // The base loses any trailing slash so that the one slash added in the join is the
            // only separator.
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            // The literal path starts with '/', so this branch always runs and removes it before
            // joining.
            if (url[0] == '/')
            {
                url = url.Substring(1);
            }
            url = _baseUrl + "/" + url;
            // Escaped segments contain no raw spaces, so only spaces in the base address part can
            // change here.
            url = url.Replace(" ", "%20");

            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = HttpMethod.Get;
            _httpRequest.RequestUri = new Uri(url);

            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // A token already cancelled stops the call before the credentials can process the
                // request.
                cancellationToken.ThrowIfCancellationRequested();
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }

            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            // The token is checked one last time before sending and is also given to SendAsync,
            // which can cancel the transfer itself.
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            // After the status is stored and one more cancellation check, the body is read
            // completely as a string for every outcome.
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only exactly 200 passes; any other status, 204 included, throws an
            // HttpOperationException carrying the request and response, with no parsed body.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<PINModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // The status is known to be 200 here; an empty body leaves a default PINModel
                // rather than null, and text that is not JSON makes JToken.Parse throw.
                PINModel resultModel = new PINModel();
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
                // Exit closes the trace with the result under the same invocation id.
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
        
        /// <summary>
        /// Activate PIN
        /// </summary>
        /// <remarks>
        /// Activate PIN associated with aid to pin parameter
        /// </remarks>
        /// <param name='aid'>
        /// Required.
        /// </param>
        /// <param name='pin'>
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
        public async Task<Microsoft.Rest.HttpOperationResponse<PINModel>> PutWithOperationResponseAsync(string aid, string pin, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // Both aid and pin are path segments, so either being null stops the call before
                // tracing or network work.
                throw new ArgumentNullException("aid");
            }
            if (pin == null)
            {
                // An empty pin is not rejected; the URL then ends with a slash after the escaped
                // aid.
                throw new ArgumentNullException("pin");
            }

            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // One read of IsEnabled governs every trace call of this invocation.
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                // The pin is never handed to the trace listeners; the fixed text "****" stands in
                // its place, while aid is traced as given.
                tracingParameters.Add("pin", "****");
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "PutAsync", tracingParameters);
            }

            // Construct URL
            string url = "";
            url += "/EvriNia/PIN/";
            // Both values are escaped separately, so aid "7" and pin "12 34" give
            // "EvriNia/PIN/7/12%2034" and a "/" inside either becomes "%2F".
            url += Uri.EscapeDataString(aid);
            url += "/";
            url += Uri.EscapeDataString(pin);
            string _baseUrl = this.Client.BaseUri.AbsoluteUri;
            // Base and path are joined with exactly one slash: the base's trailing slash is cut
            // and the path's leading slash, always present, is cut below.
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            if (url[0] == '/')
            {
                url = url.Substring(1);
            }
            url = _baseUrl + "/" + url;
            // Only spaces left in the base address part can be replaced, as the escaped segments
            // already hold "%20".
            url = url.Replace(" ", "%20");

            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            // The PUT carries no content; HttpRequestMessage.Content stays unset and the pin
            // travels only in the URL path.
            _httpRequest.Method = HttpMethod.Put;
            _httpRequest.RequestUri = new Uri(url);

            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // Cancellation is honoured before credential processing starts.
                cancellationToken.ThrowIfCancellationRequested();
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }

            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            // A final check before sending; the same token passed to SendAsync can also stop the
            // transfer.
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Exactly 200 is required; any other status throws with the request and response
            // attached.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<PINModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // Non-200 replies have thrown already, so this runs for every returned result; an
                // empty body still yields a new PINModel.
                PINModel resultModel = new PINModel();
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
                // The finished result is traced under the invocation id created at entry.
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
    }
}
