/*
 * Posts a rating for an asset on behalf of one of an account's profiles, and returns the server's
 * RatingModel wrapped with the HTTP request and response. The single method puts all four inputs
 * in the URL path. It sends a POST with no body through the client's HttpClient after the client's
 * credentials decorate the request, and treats any status but 200 as an HttpOperationException.
 * RatingExtensions calls it and returns only the Body, and the TelecomVASAPI client given to the
 * constructor is the only state.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// RatingOperations operations.
    /// </summary>
    internal class Rating : IServiceOperations<TelecomVASAPI>, IRating
    {
        /// <summary>
        /// Service client that provides BaseUri, Credentials and HttpClient; it is only assigned in
        /// the constructor.
        /// </summary>
        private TelecomVASAPI _client;

        /// <summary>
        /// Initializes a new instance of the Rating class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal Rating(TelecomVASAPI client)
        {
            this._client = client;
        }

        /// <summary>
        /// Gets a reference to the TelecomVASAPI
        /// </summary>
        public TelecomVASAPI Client
        {
            get { return this._client; }
        }

        /// <summary>
        /// Post a rating
        /// </summary>
        /// <param name='aid'>
        /// Account ID
        /// </param>
        /// <param name='id'>
        /// Asset ID
        /// </param>
        /// <param name='rating'>
        /// Rating
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token.
        /// </param>
        /// <exception cref="HttpOperationException">
        /// Throws when unxpected response received
        /// </exception>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.RatingModel>> PostWithOperationResponseAsync(string aid, int id, int profileid, int rating, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Only aid is checked, because the three ints cannot be null and EscapeDataString
            // would reject a null aid.
            if (aid == null)
            {
                throw new System.ArgumentNullException("aid");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                // Enter records all four inputs under this invocation ID. The later SendRequest,
                // ReceiveResponse and Error or Exit entries reuse the same ID, so one call's trace
                // lines can be matched.
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                System.Collections.Generic.Dictionary<string, object> tracingParameters = new System.Collections.Generic.Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("id", id);
                tracingParameters.Add("profileid", profileid);
                tracingParameters.Add("rating", rating);
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = this.Client.BaseUri.AbsoluteUri;
            var _url = new System.Text.StringBuilder();
            // All four values go in the path in a fixed order aid/id/profileid/rating, e.g.
            // "EvriNia/Rating/A1/42/7/5"; the server reads them by position, so the order must
            // not change.
            _url.Append("/EvriNia/Rating/");
            _url.Append(System.Uri.EscapeDataString(aid));
            _url.Append("/");
            // The ints are not range-checked: zero or a negative value is sent as written, so a
            // rating of -1 becomes the segment '-1'.
            _url.Append(System.Uri.EscapeDataString(id.ToString()));
            _url.Append("/");
            _url.Append(System.Uri.EscapeDataString(profileid.ToString()));
            _url.Append("/");
            _url.Append(System.Uri.EscapeDataString(rating.ToString()));
            // The join works as elsewhere: the trailing '/' on the base and the leading '/' of the
            // path are both dropped and one '/' goes between them, so the base's own path prefix
            // is kept.
            if (_baseUrl.EndsWith("/"))
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            if (_url.ToString().StartsWith("/"))
            {
                _url.Remove(0, 1);
            }
            _url.Insert(0, _baseUrl + "/");
            _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            // No content is attached, so the rating travels only in the path.
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url.ToString());
            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // Cancellation is checked before the credentials step, the send and the body read,
                // so a cancelled token stops the call before the next network step.
                cancellationToken.ThrowIfCancellationRequested();
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // The body is read before the status check, so it is consumed even when the call
            // fails. The exception below carries Body null and leaves the text on the response
            // object.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 succeeds; any other code, 201 and 204 included, throws.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;
                ex.Body = null;
                if (shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(invocationId, ex);
                }
                throw ex;
            }
            // Create Result
            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.RatingModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                EvriNia.DAL.Models.RatingModel _responseObj = new EvriNia.DAL.Models.RatingModel();
                Newtonsoft.Json.Linq.JToken _responseDoc = null;
                // An empty 200 body gives an empty RatingModel rather than null, and non-JSON text
                // makes JToken.Parse throw.
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = Newtonsoft.Json.Linq.JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    _responseObj.DeserializeJson(_responseDoc);
                }
                _result.Body = _responseObj;
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            return _result;
        }

    }
}
