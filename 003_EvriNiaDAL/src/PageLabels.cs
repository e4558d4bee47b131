/*
 * Sends a body-less POST to the EvriNia/AppConfig/PageLabels path of the client's base address and
 * turns a 200 reply into a LabelConfiguration. The single method takes no input besides a
 * cancellation token, so it has no argument checks; it builds the absolute URL, lets the client's
 * credentials decorate the request, sends it through the client's HttpClient and throws on any
 * other status. Its only shared state is the client's BaseUri, Credentials and HttpClient, read at
 * call time. When tracing is enabled, one invocation id ties its enter, send, receive, error and
 * exit events together.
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
    /// Operations for managing PageLabels.
    /// </summary>
    internal class PageLabels : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IPageLabels
    {
        /// <summary>
        /// Initializes a new instance of the PageLabels class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal PageLabels(TelecomVASAPI client)
        {
            // The client is stored as given; each call reads its BaseUri, Credentials and
            // HttpClient at that moment.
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
        /// Post
        /// </summary>
        /// <remarks>
        /// To refresh the page label configuration.
        /// </remarks>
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
        public async Task<Microsoft.Rest.HttpOperationResponse<LabelConfiguration>> PostWithOperationResponseAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // IsEnabled is captured once so that every trace call of this invocation follows the
            // same decision.
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                // With no arguments, the trace entry is made with an empty parameter dictionary.
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }

            // Construct URL
            string url = "";
            url += "/EvriNia/AppConfig/PageLabels";
            string _baseUrl = this.Client.BaseUri.AbsoluteUri;
            // A trailing slash on the base is cut so the join below adds exactly one; a base
            // ending in "/api/" gives ".../api/EvriNia/AppConfig/PageLabels".
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            // The fixed path begins with '/', so this branch always strips it before joining.
            if (url[0] == '/')
            {
                url = url.Substring(1);
            }
            url = _baseUrl + "/" + url;
            // The fixed path has no spaces, so this replacement can only touch the base address
            // part.
            url = url.Replace(" ", "%20");

            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            // No content is attached to this POST; the request consists only of the method, URL
            // and whatever headers the credentials add.
            _httpRequest.Method = HttpMethod.Post;
            _httpRequest.RequestUri = new Uri(url);

            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // A token that is already cancelled ends the call before credential processing.
                cancellationToken.ThrowIfCancellationRequested();
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }

            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            // Checked again right before sending; SendAsync also receives the token, so
            // cancellation can interrupt the transfer.
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            // The status is stored first, then after one more cancellation check the full body is
            // read as a string.
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only exactly 200 is success; any other code, including 204, throws an
            // HttpOperationException with the request and response and no parsed body.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<LabelConfiguration>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // The status is necessarily 200 here; an empty body leaves a freshly constructed
                // LabelConfiguration rather than null, and text that is not JSON makes
                // JToken.Parse throw.
                LabelConfiguration resultModel = new LabelConfiguration();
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
                // Exit records the result under the same invocation id that Enter used.
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
    }
}
