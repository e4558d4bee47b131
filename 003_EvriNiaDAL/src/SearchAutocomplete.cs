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
    /// SearchAutocomplete
    /// </summary>
    internal class SearchAutocomplete : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, ISearchAutocomplete
    {
        /// <summary>
        /// Initializes a new instance of the SearchAutocomplete class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal SearchAutocomplete(TelecomVASAPI client)
        {
            // Not null-checked; a null client fails on first use.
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
        /// Search for autocomplete words. Use the last word after the last space
        /// from the user to autocomplete it
        /// </summary>
        /// <remarks>
        /// Search for autocomplete words. Use the last word after the last space
        /// from the user to autocomplete it
        /// </remarks>
        /// <param name='aid'>
        /// Application id
        /// </param>
        /// <param name='profileid'>
        /// User profile
        /// </param>
        /// <param name='searchedWord'>
        /// the complet word searched by the user (from the first letter to the
        /// current letter)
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
        public async Task<HttpOperationResponse<SearchAutocompleteModel>> GetWithOperationResponseAsync(string aid, int profileid, string searchedWord = default(string), int? sizeResult = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // Only aid is required. searchedWord and sizeResult are omitted from the query
                // when null, which leaves their defaults to the server.
                throw new ArgumentNullException("aid");
            }
            // Tracing
            bool _shouldTrace = ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("profileid", profileid);
                tracingParameters.Add("searchedWord", searchedWord);
                tracingParameters.Add("sizeResult", sizeResult);
                ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
            }
            // Construct URL
            var _url = new System.Text.StringBuilder();
            _url.Append("/EvriNia/SearchAutocomplete/");
            _url.Append(Uri.EscapeDataString(aid));
            _url.Append("/");
            _url.Append(Uri.EscapeDataString(profileid.ToString()));
            List<string> _queryParameters = new List<string>();
            if (searchedWord != null)
            {
                // searchedWord is sent whole and escaped. Spaces become %20 here, so the later
                // Replace never sees them.
                _queryParameters.Add(string.Format("searchedWord={0}", Uri.EscapeDataString(searchedWord)));
            }
            if (sizeResult != null)
            {
                // sizeResult is appended only when it has a value, so null and "not sent" are the
                // same thing.
                _queryParameters.Add(string.Format("sizeResult={0}", Uri.EscapeDataString(sizeResult.Value.ToString())));
            }
            if (_queryParameters.Count > 0)
            {
                _url.Append("?" + string.Join("&", _queryParameters));
            }
            string _requestUrl = Client.BaseUri.AbsoluteUri;
            // Trims the base URI's trailing slash so the "/EvriNia/..." path joins without a
            // double slash.
            if (_requestUrl[_requestUrl.Length - 1] == '/')
            {
                _requestUrl = _requestUrl.Substring(0, _requestUrl.Length - 1);
            }
            _requestUrl = _requestUrl + _url.ToString();
            _requestUrl = _requestUrl.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("GET");
            _httpRequest.RequestUri = new Uri(_requestUrl);
            // Set Credentials
            if (Client.Credentials != null)
            {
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
            // Only an exact 200 succeeds. Every other status, 2xx included, throws
            // HttpOperationException with a null Body.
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
            var _result = new HttpOperationResponse<SearchAutocompleteModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                SearchAutocompleteModel _resultModel = new SearchAutocompleteModel();
                JToken _responseDoc = null;
                // An empty body gives an empty SearchAutocompleteModel, never null.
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
            return _result;
        }

    }
}
