/*
 * Fetches the home-page banner position for one target audience with a GET to the
 * EvriNia/HomePagePosition path on the owning client's base address. The single method checks its
 * argument, builds an absolute URL with the audience as a query parameter, lets the client's
 * credentials decorate the request, sends it through the client's HttpClient and turns a 200 reply
 * into a HomePagePositionModel. Every call reads shared state from the client: its BaseUri,
 * Credentials and HttpClient. When service tracing is on, one invocation id links the enter, send,
 * receive, error and exit events of a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// Operations for managing HomePagePosition.
    /// </summary>
    internal class HomePagePosition : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IHomePagePosition
    {
        /// <summary>
        /// Initializes a new instance of the HomePagePosition class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal HomePagePosition(TelecomVASAPI client)
        {
            // The client is kept as given and read again on each call, so whatever BaseUri,
            // Credentials and HttpClient it holds at that moment apply to the request.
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
        /// Get HomePagePosition
        /// </summary>
        /// <remarks>
        /// Get Home page banner position
        /// </remarks>
        /// <param name='targetAudience'>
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
        public async Task<Microsoft.Rest.HttpOperationResponse<HomePagePositionModel>> GetWithOperationResponseAsync(string targetAudience, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (targetAudience == null)
            {
                // A null audience stops the call here, before any tracing or network work; an
                // empty string is not rejected and is sent as "targetAudience=" with no value.
                throw new ArgumentNullException("targetAudience");
            }

            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // IsEnabled is read once, so every trace call in this invocation follows the same
            // decision even if tracing is switched on or off while the request is in flight.
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("targetAudience", targetAudience);
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
            }

            // Construct URL
            string url = "";
            url += "/EvriNia/HomePagePosition";
            List<string> _queryParameters = new List<string>();
            // Escaping keeps the value inside one query parameter: "new users&x" becomes
            // "new%20users%26x", so the ampersand cannot start a second parameter.
            _queryParameters.Add("targetAudience=" + Uri.EscapeDataString(targetAudience));
            // One parameter was just added, so this branch always runs and the path always ends
            // with "?targetAudience=" plus the escaped value.
            if (_queryParameters.Count > 0)
            {
                url += "?" + string.Join("&", _queryParameters);
            }
            string _baseUrl = this.Client.BaseUri.AbsoluteUri;
            // A trailing slash is cut from the base and one slash is put back when joining, so a
            // base ending in "/api/" gives ".../api/EvriNia/HomePagePosition?..." with no doubled
            // slash.
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            // The path literal begins with '/', so this check always succeeds here and the leading
            // slash is always removed before joining.
            if (url[0] == '/')
            {
                url = url.Substring(1);
            }
            url = _baseUrl + "/" + url;
            // EscapeDataString has already turned spaces in the audience into "%20", so this
            // replacement can only change spaces left in the base address part.
            url = url.Replace(" ", "%20");

            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = HttpMethod.Get;
            _httpRequest.RequestUri = new Uri(url);

            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // A token that is already cancelled stops the call here, before the credentials
                // get to add their headers to the request.
                cancellationToken.ThrowIfCancellationRequested();
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }

            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            // The status is captured first; after one more cancellation check the whole body is
            // read as a string, whether or not the call succeeded.
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only exactly 200 counts as success; any other code, including 201 or 204, throws an
            // HttpOperationException that carries the request and response for the caller to
            // inspect, with no parsed body.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<HomePagePositionModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                HomePagePositionModel resultModel = new HomePagePositionModel();
                JToken resultValue = null;
                // An empty body skips parsing, and the caller still gets a freshly constructed
                // model rather than null; text that is not valid JSON makes JToken.Parse throw out
                // of this method.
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
                // Exit records the finished result under the same invocation id that Enter used,
                // closing the trace for this call.
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
    }
}
