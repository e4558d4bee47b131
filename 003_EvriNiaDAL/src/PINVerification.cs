/*
 * Sends the POST that checks a subscriber's pin. The account id and pin are escaped into the path
 * under the client's base URI, the client's credentials are applied, and the request goes out
 * through the client's HttpClient. A 200 response body is parsed into a PINVerificationModel. Any
 * other status becomes an HttpOperationException carrying the request and response. When tracing
 * is on, one invocation id links the Enter, SendRequest, ReceiveResponse and Exit or Error calls
 * for the request.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL
{
    /// <summary>
    /// PINVerification operations.
    /// </summary>
    internal class PINVerification : IServiceOperations<TelecomVASAPI>, IPINVerification
    {
        /// <summary>
        /// Owning client, set once in the constructor; BaseUri, Credentials and HttpClient are read
        /// from it on every call.
        /// </summary>
        TelecomVASAPI _client;
        
        /// <summary>
        /// Stores the client as given, with no null check, so every operation depends on it being
        /// set.
        /// </summary>
        internal PINVerification(TelecomVASAPI client)
        {
            _client = client;
        }

        public TelecomVASAPI Client
        {
            get { return _client; }
        }
        /// <summary>
        /// &lt;h2 id=&quot;catalog-pin-verification-verify&quot;&gt;Verify
        /// pin sent by subscriber&lt;/h2&gt;&lt;p&gt;This will verify pin.
        /// Returns true if pin is verified. Returns false if pin is mismatch
        /// with the pin set by the subscriber.&lt;/p&gt;&lt;p&gt;Example
        /// Usage&lt;/p&gt;&lt;pre&gt;&lt;code
        /// class=&quot;http&quot;&gt;POST /EvriNia/PINVerification/{aid}/{pin}
        /// HTTP /1.1 Accept:
        /// text/plain&lt;/code&gt;&lt;/pre&gt;
        /// </summary>
        /// <param name='aid'>
        /// </param>
        /// <param name='pin'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// </returns>
        public async System.Threading.Tasks.Task<HttpOperationResponse<PINVerificationModel>> PostWithOperationResponseAsync(string aid, string pin, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // Both null checks run before tracing or any network work, so a missing argument
                // fails with no request sent; an empty string passes and yields an empty segment,
                // as in "/EvriNia/PINVerification//1234".
                throw new ArgumentNullException("aid");
            }
            if (pin == null)
            {
                throw new ArgumentNullException("pin");
            }
            // Tracing
            bool _shouldTrace = ServiceClientTracing.IsEnabled;
            // Stays null when tracing is off; every tracing call below is guarded by the same
            // flag, so a null id is never passed on.
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                // Only the aid is traced as given; the pin is recorded as four asterisks.
                tracingParameters.Add("pin", "****");
                ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            string _url = "/EvriNia/PINVerification/";
            // EscapeDataString percent-encodes reserved characters, so an aid of "a/b" becomes
            // "a%2Fb" and stays a single path segment.
            _url += System.Uri.EscapeDataString(aid);
            _url += "/";
            _url += System.Uri.EscapeDataString(pin);
            string _baseUrl = Client.BaseUri.AbsoluteUri;
            // Trimming the base's trailing slash here and the path's leading slash below makes the
            // single "/" joining them the only separator, so ".../api/" plus "/EvriNia/..." gives
            // ".../api/EvriNia/...".
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl + "/" + _url;
            // Final pass over the whole joined URL, base included, turning any literal space left
            // into %20.
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            // The request carries no content; aid and pin travel only in the path.
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // Cancellation is checked before the credentials handler is given the request, so
                // a cancelled call is not signed.
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            // Status is captured before the body is read; the body string is read for every
            // status, failures included.
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only exactly 200 counts as success; 201, 204 or any other code throws with Body
            // null, so callers must read the status from ex.Response.
            if ((int)_statusCode != 200)
            {
                var ex = new HttpOperationException<object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;
                ex.Body = null;
                if (_shouldTrace)
                {
                    ServiceClientTracing.Error(_invocationId, ex);
                }
                throw ex;
            }
            // Create Result
            var _result = new HttpOperationResponse<PINVerificationModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // The model is created before parsing, so an empty 200 body still returns a
                // non-null default PINVerificationModel.
                PINVerificationModel _responseModel = new PINVerificationModel();
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    // JToken.Parse throws on content that is not valid JSON, so a 200 with an
                    // unparsable body surfaces as a Newtonsoft exception rather than
                    // HttpOperationException.
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                    {
                        _responseModel.DeserializeJson(_responseDoc);
                    }
                _result.Body = _responseModel;
            }
            if (_shouldTrace)
            {
                ServiceClientTracing.Exit(_invocationId, _result);
            }
            // The returned response keeps the HttpResponseMessage in _result.Response, so headers
            // and status stay reachable alongside Body.
            return _result;
        }
    }
}
