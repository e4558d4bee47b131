/*
 * Wraps two calls on the EvriNia Account route keyed by one id. The first is a GET whose 200 body
 * comes back as indented JSON text; the second is a POST whose 200 body is parsed into an
 * AccountModel. Both use the TelecomVASAPI client held by the class and follow the same steps in
 * the same order: null check, optional trace start, URL join, credentials, send, status check,
 * parse, trace exit. Any non-200 reply throws an HttpOperationException instead of returning a
 * result. No state besides the client is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Account operations.
    /// </summary>
    internal class Account : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IAccount
    {
        /// <summary>
        /// Shared service client set by the constructor; both methods take the base URI,
        /// credentials and HttpClient from it through Client.
        /// </summary>
        private TelecomVASAPI _client;

        /// <summary>
        /// Initializes a new instance of the Account class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal Account(TelecomVASAPI client)
        {
            _client = client;
        }

        /// <summary>
        /// Gets a reference to TelecomVASAPI.
        /// </summary>
        public TelecomVASAPI Client
        {
            get { return _client; }
        }

        /// <summary>
        /// Return the status of an account .
        /// </summary>
        /// <param name='aid'>
        /// ID Required
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// A Rest exception with payload.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a required parameter is null
        /// </exception>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<string>> GetWithOperationResponseAsync(string aid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Checked before any tracing or URL work, so a null id fails fast with no Enter trace.
            if (aid == null)
            {
                throw new System.ArgumentNullException("aid");
            }
            // Captured once so every later trace call in this invocation agrees on whether tracing
            // is active and on the same invocation id.
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "GetAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            _url += "/EvriNia/Account/";
            // Escaping keeps the id inside one path segment; for example "x y" becomes "x%20y" and
            // a "/" becomes "%2F".
            _url += System.Uri.EscapeDataString(aid);
            string _baseUrl_dbg = Client.BaseUri.AbsoluteUri;
            if (_baseUrl_dbg[_baseUrl_dbg.Length - 1] == '/')
            {
                _baseUrl_dbg = _baseUrl_dbg.Substring(0, _baseUrl_dbg.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl_dbg + "/" + _url;
            // Catches spaces that came from the base URI, since the id was already escaped.
            _url = _url.Replace(" ", "%20");

            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            // No content is attached; the request carries only the URL and whatever headers the
            // credentials add.
            _httpRequest.Method = new System.Net.Http.HttpMethod("GET");
            _httpRequest.RequestUri = new System.Uri(_url);

            // Send Request
            if (Client.Credentials != null)
            {
                // Credentials are applied before the SendRequest trace, so the trace shows the
                // request as sent.
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            // Final cancellation check before the request goes out; the token is also passed to
            // SendAsync.
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // The body is read whatever the status; ReadAsStringAsync takes no token, so the check
            // just above is the last cancellation point.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Any status other than exactly 200, including another 2xx such as 204 or a 404,
            // throws; the exception's Body stays null and the read content is not attached.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;
                ex.Body = null;
                if (shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(invocationId, ex);
                }
                throw ex;
            }
            // Create Result

            var _result = new Microsoft.Rest.HttpOperationResponse<string>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;

            // Deserialize Response
            if ((int)_statusCode == 200)
            {

                // Starts as null, so an empty 200 body returns a null string here, whereas POST
                // returns an empty model.
                string _responseObject = null;
                JToken _responseDoc = null;
                if (_responseContent != null && _responseContent.Length > 0)
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // Returns re-serialized indented JSON rather than the raw text, so a compact
                    // {"s":1} comes back spread over several lines; a non-JSON body makes
                    // JToken.Parse throw.
                    _responseObject = _responseDoc.ToString(Formatting.Indented);
                }
                _result.Body = _responseObject;

            }
            if (shouldTrace)
            {
                // Exit is traced with the whole wrapper only on success; failures were traced with
                // Error.
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            return _result;
        }
        /// <summary>
        /// Check account's suspended status and Create a new preference
        /// profile if user launch the app for the first time.
        /// </summary>
        /// <remarks>
        /// Accept terms condition
        /// </remarks>
        /// <param name='aid'>
        /// ID Required
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// A Rest exception with payload.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a required parameter is null
        /// </exception>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.AccountModel>> PostWithOperationResponseAsync(string aid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same validation as GET: a null id throws before any tracing or network work.
            if (aid == null)
            {
                throw new System.ArgumentNullException("aid");
            }
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                // The trace entry records the operation name "PostAsync" with the aid value.
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            _url += "/EvriNia/Account/";
            // Same path as the GET call; only the HTTP method tells the two operations apart.
            _url += System.Uri.EscapeDataString(aid);
            string _baseUrl_dbg = Client.BaseUri.AbsoluteUri;
            if (_baseUrl_dbg[_baseUrl_dbg.Length - 1] == '/')
            {
                _baseUrl_dbg = _baseUrl_dbg.Substring(0, _baseUrl_dbg.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl_dbg + "/" + _url;
            _url = _url.Replace(" ", "%20");

            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            // A POST with no content, so the id travels only in the path.
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);

            // Send Request
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Credentials may add headers to the request before it is traced and sent.
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Non-200 replies throw an HttpOperationException carrying the request and response,
            // with Body null.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;
                ex.Body = null;
                if (shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(invocationId, ex);
                }
                throw ex;
            }
            // Create Result

            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.AccountModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;

            // Deserialize Response
            if ((int)_statusCode == 200)
            {

                // Created before parsing, so an empty 200 body still returns a default
                // AccountModel rather than null.
                EvriNia.DAL.Models.AccountModel _responseObject = new EvriNia.DAL.Models.AccountModel();
                JToken _responseDoc = null;
                if (_responseContent != null && _responseContent.Length > 0)
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // The model fills its own properties from the parsed token.
                    _responseObject.DeserializeJson(_responseDoc);
                }
                _result.Body = _responseObject;

            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            // The caller gets the model in Body and can still read headers and status from
            // Response; the extension methods return only Body.
            return _result;
        }

    }
}
