/*
 * Sends a body-less POST to the EvriNia/TestPostCallBackUrl endpoint under the owning
 * TelecomVASAPI client's base URI and returns the reply as a BaseModel. At call time it reads the
 * client's BaseUri, Credentials and HttpClient, so changes to these after construction affect
 * later calls. The request passes through the credentials, is sent, and any status other than 200
 * becomes an exception. Tracing calls wrap each stage only when ServiceClientTracing is enabled.
 */
namespace EvriNia.DAL
{
    using Microsoft.Rest;
    using Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// TestPostCallBackUrl operations.
    /// </summary>
    internal class TestPostCallBackUrl : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, ITestPostCallBackUrl
    {
        /// <summary>
        /// Initializes a new instance of the TestPostCallBackUrl class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal TestPostCallBackUrl(TelecomVASAPI client)
        {
            // The client is kept by reference, not copied, so this operations object always uses
            // the client's current settings.
            this._client = client;
        }

        private TelecomVASAPI _client;

        /// <summary>
        /// Gets a reference to the TelecomVASAPI
        /// </summary>
        public TelecomVASAPI Client
        {
            get { return this._client; }
        }

        /// <summary>
        /// Test Post Call Back Url
        /// </summary>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<BaseModel>> PostWithOperationResponseAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                // One invocation id ties the Enter, SendRequest, ReceiveResponse, Error and Exit
                // trace entries of this call together.
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                System.Collections.Generic.Dictionary<string, object> tracingParameters = new System.Collections.Generic.Dictionary<string, object>();
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            _url += "/EvriNia/TestPostCallBackUrl";
            string _baseUrlToTrim = this.Client.BaseUri.AbsoluteUri;
            if (_baseUrlToTrim[_baseUrlToTrim.Length - 1] == '/')
            {
                _baseUrlToTrim = _baseUrlToTrim.Substring(0, _baseUrlToTrim.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrlToTrim + "/" + _url;
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (this.Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Credentials may add headers to the request, so this must run before SendAsync;
                // when Credentials is null the request goes out as built.
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // The HttpClient comes from the ServiceClient base, so any handlers given to the
            // TelecomVASAPI constructor run on this request.
            System.Net.Http.HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // The body is read before the status check, but on failure it is not attached to the
            // exception.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only exactly 200 counts as success; any other status, other 2xx codes included,
            // throws an HttpOperationException carrying the request and response, with Body set to
            // null.
            if ((int)_statusCode != 200)
            {
                Microsoft.Rest.HttpOperationException<object> ex = new Microsoft.Rest.HttpOperationException<object>();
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
            var _result = new Microsoft.Rest.HttpOperationResponse<BaseModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                BaseModel _resultModel = new BaseModel();
                Newtonsoft.Json.Linq.JToken _responseDoc = null;
                // An empty body is not parsed, so the caller gets a default BaseModel rather than
                // a null Body.
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = Newtonsoft.Json.Linq.JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // The parsed JSON fills the model's fields.
                    _resultModel.DeserializeJson(_responseDoc);
                }
                _result.Body = _resultModel;
            }
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
    }
}
