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
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// UserHistory operations.
    /// </summary>
    internal class UserHistory : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IUserHistory
    {
        /// <summary>
        /// Initializes a new instance of the UserHistory class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal UserHistory(TelecomVASAPI client)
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
        /// Get User History of Downloads and Views
        /// </summary>
        /// <param name='aid'>
        /// OAuth Token / ACCOUNT PIN or operator PIN / AID - Account ID
        /// </param>
        /// <param name='profileid'>
        /// Sub-Account / Profile ID
        /// </param>
        /// <param name='take'>
        /// Rows per page
        /// </param>
        /// <param name='skip'>
        /// using combination of cat and sub, must have value minimum of 1 in
        /// order to enter the condition - Cat Note: an Episode should have
        /// always the cat param - Sub
        /// </param>
        /// <param name='abr'>
        /// the thumbnail type parameter to be used at filter to filter the
        /// result based on (h for half, f for full)
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<UserHistoryModel>> GetWithOperationResponseAsync(string aid, int profileid, System.Nullable<int> take = default(System.Nullable<int>), System.Nullable<int> skip = default(System.Nullable<int>), string abr = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // Only aid is required. profileid is a non-nullable int and always appears in the
                // path.
                throw new System.ArgumentNullException("aid");
            }
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                System.Collections.Generic.Dictionary<string, object> tracingParameters = new System.Collections.Generic.Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("profileid", profileid);
                tracingParameters.Add("take", take);
                tracingParameters.Add("skip", skip);
                tracingParameters.Add("abr", abr);
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            _url += "/EvriNia/UserHistory/";
            _url += System.Uri.EscapeDataString(aid);
            _url += "/";
            _url += System.Uri.EscapeDataString(profileid.ToString());
            // Optional parameters become query entries only when non-null, in the fixed order
            // take, skip, abr. For example, take 10 and skip 0 give "?take=10&skip=0". A skip of 0
            // is still sent, because only null is omitted.
            System.Collections.Generic.List<string> _queryParameters = new System.Collections.Generic.List<string>();
            if (take != null)
            {
                _queryParameters.Add("take=" + System.Uri.EscapeDataString(take.Value.ToString()));
            }
            if (skip != null)
            {
                _queryParameters.Add("skip=" + System.Uri.EscapeDataString(skip.Value.ToString()));
            }
            if (abr != null)
            {
                // A null abr is left out, but an empty abr is sent as "abr=".
                _queryParameters.Add("abr=" + System.Uri.EscapeDataString(abr));
            }
            // With no optional values, no "?" is appended.
            if (_queryParameters.Count > 0)
            {
                _url += "?" + string.Join("&", _queryParameters);
            }
            string _baseUrlToTrim = this.Client.BaseUri.AbsoluteUri;
            if (_baseUrlToTrim[_baseUrlToTrim.Length - 1] == '/')
            {
                _baseUrlToTrim = _baseUrlToTrim.Substring(0, _baseUrlToTrim.Length - 1);
            }
            // The query string is already attached here. The slash trimming touches only the start
            // of the path and the end of the base.
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrlToTrim + "/" + _url;
            // Runs after the query string is joined, so any remaining literal space in the whole
            // URL, query included, becomes %20.
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            _httpRequest.Method = new System.Net.Http.HttpMethod("GET");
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
            // Non-200 replies, including an empty history returned with another status, are thrown
            // rather than returned.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<UserHistoryModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // An empty body yields an empty UserHistoryModel, so callers cannot tell "no
                // content" from a reply whose fields are all defaults.
                UserHistoryModel _resultModel = new UserHistoryModel();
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
