/*
 * Registers a push notification token for a subscriber by sending a POST whose three arguments
 * travel as URL path segments, with no request body. The client passed to the constructor supplies
 * the base URI, credentials and HttpClient for every call. The method runs in a fixed order:
 * validate, trace entry, build the URL, apply credentials, send, require status 200, then turn the
 * JSON text into a BaseModel. One invocation id ties together every trace event of a single call.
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
    /// SetPushNotificationToken
    /// </summary>
    internal class SetPushNotificationToken : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, ISetPushNotificationToken
    {
        /// <summary>
        /// Initializes a new instance of the SetPushNotificationToken class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal SetPushNotificationToken(TelecomVASAPI client)
        {
            // Stored once at construction and never reassigned here, so every request reads the
            // base URI, credentials and HttpClient from this same client instance.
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
        /// Set Push Notification Token for an User
        /// </summary>
        /// <remarks>
        /// Set Push Notification Token for an User
        /// </remarks>
        /// <param name='mid'>
        /// MSISDN
        /// </param>
        /// <param name='operationSystem'>
        /// Operation System :{Android|iOS|Windows}
        /// </param>
        /// <param name='pushNotificationToken'>
        /// Push Notification Token
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async Task<HttpOperationResponse<BaseModel>> PostWithOperationResponseAsync(string mid, string operationSystem, string pushNotificationToken, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (mid == null)
            {
                // All three arguments are checked before tracing starts, so a null argument throws
                // ArgumentNullException without any trace entry being written.
                throw new ArgumentNullException("mid");
            }
            if (operationSystem == null)
            {
                throw new ArgumentNullException("operationSystem");
            }
            if (pushNotificationToken == null)
            {
                throw new ArgumentNullException("pushNotificationToken");
            }
            // Tracing
            bool _shouldTrace = ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("mid", mid);
                tracingParameters.Add("operationSystem", operationSystem);
                tracingParameters.Add("pushNotificationToken", pushNotificationToken);
                // The trace records the operation under the name PostAsync, with the raw values of
                // all three arguments, the token included.
                ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = new System.Text.StringBuilder();
            _url.Append("/EvriNia/SetPushNotificationToken/");
            // Each segment is escaped with Uri.EscapeDataString, so a value holding a slash or a
            // space, such as the token a/b, is sent as a%2Fb and stays a single path segment.
            _url.Append(Uri.EscapeDataString(mid));
            _url.Append("/");
            _url.Append(Uri.EscapeDataString(operationSystem));
            _url.Append("/");
            _url.Append(Uri.EscapeDataString(pushNotificationToken));
            string _requestUrl = Client.BaseUri.AbsoluteUri;
            // The base URI's trailing slash is dropped because the path starts with '/'; without
            // this the join would produce a double slash.
            if (_requestUrl[_requestUrl.Length - 1] == '/')
            {
                _requestUrl = _requestUrl.Substring(0, _requestUrl.Length - 1);
            }
            _requestUrl = _requestUrl + _url.ToString();
            _requestUrl = _requestUrl.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            // No content is set on the request, so the URL carries all of the data for this POST.
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new Uri(_requestUrl);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // Cancellation is checked before the credentials handler may change the request,
                // again just before sending, and again after the status is read, so a cancelled
                // token stops the call at the first of these points it reaches.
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
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only status 200 counts as success; any other code, other 2xx codes included, is
            // traced as an error when tracing is on and thrown as HttpOperationException with the
            // request and response attached and Body set to null rather than to the text read
            // above.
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
            var _result = new HttpOperationResponse<BaseModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                BaseModel _resultModel = new BaseModel();
                JToken _responseDoc = null;
                // An empty body still yields a freshly constructed BaseModel instead of null;
                // non-empty text that is not valid JSON makes JToken.Parse throw.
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
                ServiceClientTracing.Exit(_invocationId, _result);
            }
            // The caller receives the request and response together with the parsed body; the
            // extension methods hand back only Body.
            return _result;
        }

    }
}
