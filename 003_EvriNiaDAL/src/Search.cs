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
    /// Search
    /// </summary>
    internal class Search : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, ISearch
    {
        /// <summary>
        /// Initializes a new instance of the Search class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal Search(TelecomVASAPI client)
        {
            // The client is stored as given and is not checked for null here, so a null client
            // fails only on the first request, when Client.BaseUri is read.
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
        /// Search item in ressources using a query
        /// </summary>
        /// <remarks>
        /// Search item in ressources using a query
        /// </remarks>
        /// <param name='aid'>
        /// Application id
        /// </param>
        /// <param name='q'>
        /// The search query
        /// </param>
        /// <param name='profileid'>
        /// User profile
        /// </param>
        /// <param name='a'>
        /// application
        /// </param>
        /// <param name='c'>
        /// the category
        /// </param>
        /// <param name='s'>
        /// the season
        /// </param>
        /// <param name='o'>
        /// ordering
        /// </param>
        /// <param name='take'>
        /// the number of items to return (default 10).
        /// </param>
        /// <param name='skip'>
        /// the number of items to skip (default: 0)
        /// </param>
        /// <param name='abr'>
        /// Abreviation is audio or subtitle abreviation on our languages
        /// </param>
        /// <param name='isFullContent'>
        /// Set true to have the one file for each detail page content (ex :
        /// /Terminal-de-films/_{ID}_.json)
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
        public async Task<HttpOperationResponse<SearchModel>> GetWithOperationResponseAsync(string aid, string q, int profileid, string a = default(string), string c = default(string), int? s = default(int?), string o = default(string), int? take = default(int?), int? skip = default(int?), string abr = default(string), bool? isFullContent = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // Only aid and q are required. profileid is a non-nullable int, and every optional
                // filter is simply left out of the query string when it is null.
                throw new ArgumentNullException("aid");
            }
            if (q == null)
            {
                throw new ArgumentNullException("q");
            }
            // Tracing
            bool _shouldTrace = ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("q", q);
                tracingParameters.Add("profileid", profileid);
                tracingParameters.Add("a", a);
                tracingParameters.Add("c", c);
                tracingParameters.Add("s", s);
                tracingParameters.Add("o", o);
                tracingParameters.Add("take", take);
                tracingParameters.Add("skip", skip);
                tracingParameters.Add("abr", abr);
                tracingParameters.Add("isFullContent", isFullContent);
                ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
            }
            // Construct URL
            var _url = new System.Text.StringBuilder();
            _url.Append("/EvriNia/Search/");
            _url.Append(Uri.EscapeDataString(aid));
            _url.Append("/");
            // q is escaped as a path segment, not as a query value. A query such as "a/b" becomes
            // "a%2Fb", so it stays a single segment.
            _url.Append(Uri.EscapeDataString(q));
            _url.Append("/");
            // profileid is formatted with the current culture's ToString(); for an int this only
            // differs for a negative value's sign.
            _url.Append(Uri.EscapeDataString(profileid.ToString()));
            List<string> _queryParameters = new List<string>();
            if (a != null)
            {
                _queryParameters.Add(string.Format("a={0}", Uri.EscapeDataString(a)));
            }
            if (c != null)
            {
                _queryParameters.Add(string.Format("c={0}", Uri.EscapeDataString(c)));
            }
            if (s != null)
            {
                _queryParameters.Add(string.Format("s={0}", Uri.EscapeDataString(s.Value.ToString())));
            }
            if (o != null)
            {
                _queryParameters.Add(string.Format("o={0}", Uri.EscapeDataString(o)));
            }
            if (take != null)
            {
                _queryParameters.Add(string.Format("take={0}", Uri.EscapeDataString(take.Value.ToString())));
            }
            if (skip != null)
            {
                _queryParameters.Add(string.Format("skip={0}", Uri.EscapeDataString(skip.Value.ToString())));
            }
            if (abr != null)
            {
                _queryParameters.Add(string.Format("abr={0}", Uri.EscapeDataString(abr)));
            }
            if (isFullContent != null)
            {
                // bool.ToString() gives "True" or "False", so it is lowered to "true" or "false"
                // for the server.
                _queryParameters.Add(string.Format("isFullContent={0}", Uri.EscapeDataString(isFullContent.Value.ToString().ToLower())));
            }
            // The "?" is added only when at least one optional parameter is present, so a call
            // with no filters yields a bare path.
            if (_queryParameters.Count > 0)
            {
                _url.Append("?" + string.Join("&", _queryParameters));
            }
            string _requestUrl = Client.BaseUri.AbsoluteUri;
            if (_requestUrl[_requestUrl.Length - 1] == '/')
            {
                _requestUrl = _requestUrl.Substring(0, _requestUrl.Length - 1);
            }
            _requestUrl = _requestUrl + _url.ToString();
            // The escaped segments contain no spaces, so this replacement only affects spaces
            // coming from the base URI.
            _requestUrl = _requestUrl.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("GET");
            _httpRequest.RequestUri = new Uri(_requestUrl);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // Cancellation is checked before the credentials handler runs, so a cancelled call
                // never touches the token provider.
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
            // The body is read before the status check, so a failing response has already been
            // consumed when the exception is built.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Any status other than 200 fails, including other 2xx codes such as 201 or 204. The
            // exception carries the request and response but a null Body.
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
            var _result = new HttpOperationResponse<SearchModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                SearchModel _resultModel = new SearchModel();
                JToken _responseDoc = null;
                // An empty 200 body does not throw. It yields a default SearchModel rather than
                // null, so callers cannot tell "no content" from an empty result.
                if (string.IsNullOrEmpty(_responseContent) == false)
                {
                    // JToken.Parse throws JsonReaderException on a body that is not JSON. That
                    // exception propagates without a tracing Error call.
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
