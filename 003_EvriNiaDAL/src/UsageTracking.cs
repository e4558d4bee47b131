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
    /// UsageTracking operations.
    /// </summary>
    internal class UsageTracking : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IUsageTracking
    {
        /// <summary>
        /// Initializes a new instance of the UsageTracking class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal UsageTracking(TelecomVASAPI client)
        {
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
        /// webservice that records the user history per episode and common
        /// usage of the app
        /// </summary>
        /// <param name='aid'>
        /// </param>
        /// <param name='id'>
        /// Catalog ID
        /// </param>
        /// <param name='profileid'>
        /// Sub-Account / Profile ID
        /// </param>
        /// <param name='duration'>
        /// duration in seconds or minutes
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<UsageTrackingModel>> PostWithOperationResponseAsync(string aid, int id, int profileid, int duration, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                throw new System.ArgumentNullException("aid");
            }
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                System.Collections.Generic.Dictionary<string, object> tracingParameters = new System.Collections.Generic.Dictionary<string, object>();
                // Values are recorded for tracing only when tracing is enabled. They are not
                // altered.
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("id", id);
                tracingParameters.Add("profileid", profileid);
                tracingParameters.Add("duration", duration);
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            _url += "/EvriNia/UsageTracking/";
            // Every segment is escaped separately, so a "/" or space inside aid cannot split the
            // path. For example, aid "a b", id 7, profileid 3, duration 120 give
            // "/EvriNia/UsageTracking/a%20b/7/3/120".
            _url += System.Uri.EscapeDataString(aid);
            _url += "/";
            // The int values are formatted with ToString(), so a negative value appears as "-5" in
            // the path. The service is given no hint whether duration is in seconds or minutes.
            _url += System.Uri.EscapeDataString(id.ToString());
            _url += "/";
            _url += System.Uri.EscapeDataString(profileid.ToString());
            _url += "/";
            _url += System.Uri.EscapeDataString(duration.ToString());
            string _baseUrlToTrim = this.Client.BaseUri.AbsoluteUri;
            if (_baseUrlToTrim[_baseUrlToTrim.Length - 1] == '/')
            {
                _baseUrlToTrim = _baseUrlToTrim.Substring(0, _baseUrlToTrim.Length - 1);
            }
            // Same single-slash join as the other operations. A base URI ending in "/" does not
            // double the separator.
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrlToTrim + "/" + _url;
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            // A POST with no request body. All data travels in the path.
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (this.Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Anything but 200 throws, with the raw response attached and Body left null.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<UsageTrackingModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // An empty reply body gives a default UsageTrackingModel, not null.
                UsageTrackingModel _resultModel = new UsageTrackingModel();
                Newtonsoft.Json.Linq.JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = Newtonsoft.Json.Linq.JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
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
