/*
 * Sends a POST that takes no arguments and carries no body to a fixed StatusUpdateNotification
 * path, and returns the response parsed into a ResponseAppleStoreStatus. The client passed to the
 * constructor supplies the base URI, credentials and HttpClient. Each call runs trace entry, URL
 * building, credentials, send, a check for status 200 and JSON parsing in that order, with one
 * invocation id shared by every trace event of the call.
 */
namespace EvriNia.DAL
{
    using Microsoft.Rest;
    using Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// StatusUpdateNotificationFomServer
    /// </summary>
    internal class StatusUpdateNotificationFomServer : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IStatusUpdateNotificationFomServer
    {
        /// <summary>
        /// Initializes a new instance of the StatusUpdateNotificationFomServer
        /// class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal StatusUpdateNotificationFomServer(TelecomVASAPI client)
        {
            // Stored once at construction; every call reads the base URI, credentials and
            // HttpClient through Client from this instance.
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
        /// Receive Notification From Server
        /// </summary>
        /// <remarks>
        /// Receive Notification From Server
        /// </remarks>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async Task<HttpOperationResponse<ResponseAppleStoreStatus>> PostWithOperationResponseAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Tracing
            bool _shouldTrace = ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = ServiceClientTracing.NextInvocationId.ToString();
                // The operation has no arguments, so the trace entry is given an empty parameter
                // dictionary.
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = new System.Text.StringBuilder();
            // The path is fixed and no query string is added, so for a given base URI every call
            // targets the same URL.
            _url.Append("/EvriNia/StatusUpdateNotification");
            string _requestUrl = Client.BaseUri.AbsoluteUri;
            // Dropping a trailing slash from the base URI keeps the join with the path's leading
            // '/' to a single slash.
            if (_requestUrl[_requestUrl.Length - 1] == '/')
            {
                _requestUrl = _requestUrl.Substring(0, _requestUrl.Length - 1);
            }
            _requestUrl = _requestUrl + _url.ToString();
            _requestUrl = _requestUrl.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new Uri(_requestUrl);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // The token is checked before the credentials handler runs and again just before
                // the send, so a cancellation requested before either step raises
                // OperationCanceledException and nothing is sent.
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            // A final cancellation check falls after the status code is read and before the body
            // text is read.
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only status 200 counts as success; any other code is traced as an error when tracing
            // is on and thrown as HttpOperationException with the request and response attached
            // and Body left null.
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
            var _result = new HttpOperationResponse<ResponseAppleStoreStatus>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                ResponseAppleStoreStatus _resultModel = new ResponseAppleStoreStatus();
                JToken _responseDoc = null;
                // An empty response body yields a default ResponseAppleStoreStatus rather than
                // null; otherwise the text must be valid JSON, or JToken.Parse throws before the
                // model is filled.
                if (string.IsNullOrEmpty(_responseContent) == false)
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    _resultModel.DeserializeJson(_responseDoc);
                }
                _result.Body = _resultModel;
            }
            if (_shouldTrace)
            {
                // Exit is traced with the whole result, after Body has been set.
                ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }

    }
}
