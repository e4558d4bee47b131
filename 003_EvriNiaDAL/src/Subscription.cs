/*
 * Sends a POST to the subscription endpoint for one node id and turns a 200 reply into an
 * UmbracoTMPSubscription. The class keeps the TelecomVASAPI client it was built with and reads
 * that client's BaseUri, Credentials and HttpClient on every call, so these must be set before
 * PostWithOperationResponseAsync runs. The method builds the URL, lets the credentials prepare the
 * request, and sends it. Any status other than 200 throws HttpOperationException; a 200 has its
 * body parsed into the model. When ServiceClientTracing is enabled, one invocation id links the
 * Enter, SendRequest, ReceiveResponse and Error or Exit events of a single call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Subscription PUSH
    /// </summary>
    internal class Subscription : IServiceOperations<TelecomVASAPI>, ISubscription
    {
        /// <summary>
        /// Initializes a new instance of the Subscription class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal Subscription(TelecomVASAPI client)
        {
            // The client is stored as given, with no check here, so a null client surfaces only
            // when Client is first dereferenced while the URL is built.
            _client = client;
        }

        private TelecomVASAPI _client;

        /// <summary>
        /// Gets a reference to the TelecomVASAPI
        /// </summary>
        public TelecomVASAPI Client
        {
            get { return _client; }
        }

        /// <summary>
        /// send to umbraco to subscribe a node instid
        /// </summary>
        /// <param name='nodeid'>
        /// node Id
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token for the request.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <exception cref="Microsoft.Rest.SerializationException">
        /// Thrown when unable to deserialize the response
        /// </exception>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.UmbracoTMPSubscription>> PostWithOperationResponseAsync(string nodeid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (nodeid == null)
            {
                // This check runs before tracing starts, so a null id throws without any trace
                // event. An empty string passes and yields a path ending in "Subscription/".
                throw new System.ArgumentNullException("nodeid");
            }
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // Tracing is read once per call, so every later trace step of this call follows the
            // same decision even if tracing is switched on or off during the awaits.
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("nodeid", nodeid);
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "/EvriNia/Subscription/{nodeid}";
            // EscapeDataString percent-encodes reserved characters, so a node id of "a b/c"
            // becomes "a%20b%2Fc" and stays a single path segment instead of adding a new one.
            _url = _url.Replace("{nodeid}", System.Uri.EscapeDataString(nodeid));
            var _baseUrl = Client.BaseUri.AbsoluteUri;
            // The base loses a trailing slash, the path loses its leading one, and the two are
            // joined with one "/", so there is exactly one separator; a base whose absolute form
            // ends in "/api/" gives ".../api/EvriNia/Subscription/...".
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl + "/" + _url;
            // The node id's spaces were already escaped above, so this replacement only affects
            // spaces left in the base part.
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Authentication data is added to the request by the credentials object before
                // sending; when Credentials is null the request goes out unchanged.
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            // This is the last cancellation point before the network call; SendAsync itself also
            // observes the token.
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // The body is read as text before the status is checked, so it has already been
            // consumed whichever branch follows.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 counts as success; 201, 204 or any other code throws, and the exception
            // carries the request and response but a null Body.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.UmbracoTMPSubscription>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // An empty body still gives a new default model rather than a null Body, while
                // non-empty text that is not valid JSON makes JToken.Parse throw.
                EvriNia.DAL.Models.UmbracoTMPSubscription _responseObject = new EvriNia.DAL.Models.UmbracoTMPSubscription();
                JToken _responseDoc = null;
                if (string.IsNullOrEmpty(_responseContent) == false)
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    _responseObject.DeserializeJson(_responseDoc);
                }
                _result.Body = _responseObject;
            }
            if (_shouldTrace)
            {
                // On success the trace closes with Exit; the error path instead ends with Error
                // just before the throw.
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
    }
}
