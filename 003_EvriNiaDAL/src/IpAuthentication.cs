/*
 * Posts an IP-authentication request with an optional tim flag and iTunes id as query parameters,
 * and parses a 200 reply into an IpAuthenticationModel. There are two variants.
 * PostWithOperationResponseAsync uses the shared TelecomVASAPI client's base URI, credentials and
 * HttpClient and calls the EvriNia TMP route. PostWithOperationResponseAsync_Func calls the
 * /api/ipAuthentication path on a host taken from TelecomVASAPI.ConstantsTelecomVASAPI.Host, adds
 * a fixed code parameter, and sends through a newly created HttpClient with no credentials. Both
 * build tim and ItunesID the same way, throw HttpOperationException on any non-200 status, and
 * fill the model from JSON.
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
    /// IpAuthentication operations.
    /// </summary>
    internal class IpAuthentication : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IIpAuthentication
    {


        /// <summary>
        /// Service client set by the constructor; only PostWithOperationResponseAsync reads it,
        /// while the _Func variant builds its own base URL and HttpClient.
        /// </summary>
        private TelecomVASAPI _client;

        /// <summary>
        /// Authenthicate ip information for initial account
        /// </summary>
        /// <param name='tim'>
        /// Flag query param
        /// </param>
        /// <param name='itunesID'>
        /// Itunes Id query param
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// A Rest exception with payload.
        /// </exception>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.IpAuthenticationModel>> PostWithOperationResponseAsync_Func(bool? tim = default(bool?), string itunesID = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {

            // Both query values are optional, so there are no null checks; tracing is read once so
            // Enter, Error and Exit share one invocation id.
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                // Null arguments are still added to the trace dictionary, as null values.
                tracingParameters.Add("tim", tim);
                tracingParameters.Add("itunesID", itunesID);
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            _url += "/api/ipAuthentication";
            List<string> _queryParameters = new List<string>();
            // The fixed code parameter is always added first, so the list is never empty and the
            // "?" is always appended.
            _queryParameters.Add("code=YOUR_FUNCTION_KEY");
            if (tim != null)
            {
                // bool.ToString gives "True" or "False", lowered to "true" or "false"; a null tim
                // leaves the parameter out entirely.
                _queryParameters.Add(string.Format("tim={0}", System.Uri.EscapeDataString(tim.Value.ToString().ToLower())));
            }
            if (itunesID != null)
            {
                // Sent under the name ItunesID with its value escaped; tim=true and itunesID "12
                // 3" give "&tim=true&ItunesID=12%203" after the code parameter.
                _queryParameters.Add(string.Format("ItunesID={0}", System.Uri.EscapeDataString(itunesID)));
            }
            if (_queryParameters.Count > 0)
            {
                _url += "?" + string.Join("&", _queryParameters);
            }
            // A "/" is appended to the host and then removed by the check below, so the join that
            // follows always adds exactly one separator.
            string _baseUrl_dbg = TelecomVASAPI.ConstantsTelecomVASAPI.Host("https://functions.example") + "/";
            if (_baseUrl_dbg[_baseUrl_dbg.Length - 1] == '/')
            {
                _baseUrl_dbg = _baseUrl_dbg.Substring(0, _baseUrl_dbg.Length - 1);
            }
            if (_url[0] == '/')
            {
                // Removes the leading slash so the result reads host + "/" +
                // "api/ipAuthentication?..." with no doubled slash.
                _url = _url.Substring(1);
            }
            _url = _baseUrl_dbg + "/" + _url;
            _url = _url.Replace(" ", "%20");

            // Create HTTP request
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            // A POST with no content; all input travels in the query string.
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);

            // Get Response
            cancellationToken.ThrowIfCancellationRequested();
            // Sends through a new HttpClient, not Client.HttpClient, with no credentials applied
            // and no token passed. Client's handlers and credential headers therefore do not reach
            // this request, and cancellation is only observed by the checks before and after the
            // send. No SendRequest or ReceiveResponse trace is written.
            System.Net.Http.HttpResponseMessage _httpResponse = await new System.Net.Http.HttpClient().SendAsync(_httpRequest).ConfigureAwait(false);
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Any status other than exactly 200 throws an HttpOperationException with Body null,
            // traced as Error if tracing is on.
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

            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.IpAuthenticationModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;



            // Deserialize Response
            if ((int)_statusCode == 200)
            {

                // Created before parsing, so an empty 200 body yields a default model; malformed
                // JSON makes JToken.Parse throw.
                EvriNia.DAL.Models.IpAuthenticationModel _responseObject = new EvriNia.DAL.Models.IpAuthenticationModel();
                JToken _responseDoc = null;
                if (_responseContent != null && _responseContent.Length > 0)
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    _responseObject.DeserializeJson(_responseDoc);
                }
                _result.Body = _responseObject;

            }
            if (shouldTrace)
            {
                // Exit is traced only when a result is returned.
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            return _result;

        }
        /// <summary>
        /// Stores the client for the non-_Func method; no null check is made here.
        /// </summary>
        internal IpAuthentication(TelecomVASAPI client)
        {
            _client = client;
        }
        /// <summary>
        /// Gets a reference to TelecomVASAPI
        /// </summary>
        public TelecomVASAPI Client
        {
            // Read-only access to the stored client.
            get { return _client; }
        }
        /// <summary>
        /// Authenthicate ip information for initial account
        /// </summary>
        /// <param name='tim'>
        /// Flag query param
        /// </param>
        /// <param name='itunesID'>
        /// Itunes Id query param
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// A Rest exception with payload.
        /// </exception>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.IpAuthenticationModel>> PostWithOperationResponseAsync(bool? tim = default(bool?), string itunesID = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {

            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("tim", tim);
                tracingParameters.Add("itunesID", itunesID);
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            // Relative to Client.BaseUri and with no fixed parameter, so if both arguments are
            // null the query is empty and no "?" is added.
            _url += "/EvriNia/TMP/IpAuthentication";
            List<string> _queryParameters = new List<string>();
            if (tim != null)
            {
                _queryParameters.Add(string.Format("tim={0}", System.Uri.EscapeDataString(tim.Value.ToString().ToLower())));
            }
            if (itunesID != null)
            {
                _queryParameters.Add(string.Format("ItunesID={0}", System.Uri.EscapeDataString(itunesID)));
            }
            // Joins only the present values; for example tim=false alone gives "?tim=false".
            if (_queryParameters.Count > 0)
            {
                _url += "?" + string.Join("&", _queryParameters);
            }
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
            // A POST without content; the query string carries the inputs.
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);

            // Send Request
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Credentials run before the SendRequest trace, so any headers they add appear in
                // the traced request.
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // Uses the client's shared HttpClient and passes the token, so cancellation can also
            // interrupt the send itself.
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Only exactly 200 is accepted; any other code throws with the request and response
            // attached and Body null.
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

            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.IpAuthenticationModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;



            // Deserialize Response
            if ((int)_statusCode == 200)
            {

                // Pre-created so an empty body still returns a non-null default model.
                EvriNia.DAL.Models.IpAuthenticationModel _responseObject = new EvriNia.DAL.Models.IpAuthenticationModel();
                JToken _responseDoc = null;
                if (_responseContent != null && _responseContent.Length > 0)
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    _responseObject.DeserializeJson(_responseDoc);
                }
                _result.Body = _responseObject;

            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            // Returns the wrapper with the parsed model in Body and the raw request and response
            // for headers and status.
            return _result;

        }
    }
}
