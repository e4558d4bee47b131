/*
 * Sends the GET request for one catalogue category and turns the reply into a CatalogueModel.
 * GetWithOperationResponseAsync builds the path from the id and the optional query values and
 * joins it to the client's BaseUri. It lets the client's Credentials process the request when
 * present, sends it through the client's HttpClient, and throws HttpOperationException for any
 * status other than 200. When ServiceClientTracing is enabled, each step is reported under a
 * single invocation id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// Catalogue operations.
    /// </summary>
    internal class Catalogue : IServiceOperations<TelecomVASAPI>, ICatalogue
    {
        /// <summary>
        /// Initializes a new instance of the Catalogue class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal Catalogue(TelecomVASAPI client)
        {
            // Every call takes the base URI, the credentials and the HttpClient from this client.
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
        /// Get a category content list.
        /// </summary>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.CatalogueModel>> GetWithOperationResponseAsync(int id, int? profileid = default(int?), string abr = default(string), bool? includerecommended = default(bool?), int? take = default(int?), int? skip = default(int?), string aid = default(string), bool? isFullContent = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // Stays null unless tracing is enabled. All tracing calls below are guarded by the
            // same flag.
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("id", id);
                tracingParameters.Add("profileid", profileid);
                tracingParameters.Add("abr", abr);
                tracingParameters.Add("includerecommended", includerecommended);
                tracingParameters.Add("take", take);
                tracingParameters.Add("skip", skip);
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("isFullContent", isFullContent);
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
            }
            // Construct URL
            var _url = "/EvriNia/Catalogue/{id}";
            // The id is escaped before it replaces the path placeholder.
            _url = _url.Replace("{id}", System.Uri.EscapeDataString(id.ToString()));
            System.Collections.Generic.List<string> _queryParameters = new System.Collections.Generic.List<string>();
            // Only non-null values become query parameters, in the fixed order below. For example,
            // profileid 5 and take 20 give ?profileid=5&take=20.
            if (profileid != null)
            {
                _queryParameters.Add("profileid=" + System.Uri.EscapeDataString(profileid.Value.ToString()));
            }
            if (abr != null)
            {
                _queryParameters.Add("abr=" + System.Uri.EscapeDataString(abr));
            }
            if (includerecommended != null)
            {
                // Booleans are lower-cased, so the query carries true/false instead of the
                // True/False that ToString produces.
                _queryParameters.Add("includerecommended=" + System.Uri.EscapeDataString(includerecommended.Value.ToString().ToLower()));
            }
            if (take != null)
            {
                _queryParameters.Add("take=" + System.Uri.EscapeDataString(take.Value.ToString()));
            }
            if (skip != null)
            {
                _queryParameters.Add("skip=" + System.Uri.EscapeDataString(skip.Value.ToString()));
            }
            if (aid != null)
            {
                _queryParameters.Add("aid=" + System.Uri.EscapeDataString(aid));
            }
            if (isFullContent != null)
            {
                _queryParameters.Add("isFullContent=" + System.Uri.EscapeDataString(isFullContent.Value.ToString().ToLower()));
            }
            // With no optional values set, no "?" is appended.
            if (_queryParameters.Count > 0)
            {
                _url += "?" + string.Join("&", _queryParameters);
            }
            // The base's trailing slash and the path's leading slash are dropped, then the two are
            // joined with a single slash. For example, a base ending in /api/ and the path
            // EvriNia/Catalogue/7 give .../api/EvriNia/Catalogue/7.
            var _baseUrl = Client.BaseUri.AbsoluteUri;
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl + "/" + _url;
            // Replaces any space still left in the joined URL, such as one coming from the base,
            // with %20.
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("GET");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // Cancellation is checked before the credentials step, before sending and before
                // reading the body, so a cancelled token stops the call at the next of these
                // points.
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // The body is read before the status is checked, so it is already consumed when the
            // exception is built.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Any other status, including other 2xx codes, throws with the request and response
            // attached and a null body.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.CatalogueModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // Starts from an empty model, so an empty body still yields a non-null
                // CatalogueModel with default values.
                EvriNia.DAL.Models.CatalogueModel _responseObject = new EvriNia.DAL.Models.CatalogueModel();
                JToken _responseDoc = null;
                if (string.IsNullOrEmpty(_responseContent) == false)
                {
                    // Content that is not valid JSON makes JToken.Parse throw, and the exception
                    // propagates out of this method.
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
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            // The result keeps the HTTP request and response alongside the body, so callers can
            // read the status or headers.
            return _result;
        }
    }
}
