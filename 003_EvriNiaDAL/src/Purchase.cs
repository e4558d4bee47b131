/*
 * Sends purchase requests for one account to the service over HTTP. One call issues DELETE and the
 * other issues POST against the same per-account path, and POST can add a subscription query
 * value. Both calls run the same steps in order: check the account ID, open a trace if tracing is
 * on, build an absolute URL from the client's BaseUri, let the client's credentials decorate the
 * request, send it through the client's HttpClient, and turn the reply into either an exception or
 * a PurchaseModel. That model is wrapped together with the request and response. The
 * PurchaseExtensions wrappers call these methods and return only the Body of that wrapper, and the
 * TelecomVASAPI client given to the constructor is the only state.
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
    /// PurchaseOperations operations.
    /// </summary>
    internal class Purchase : IServiceOperations<TelecomVASAPI>, IPurchase
    {
        /// <summary>
        /// Service client that supplies BaseUri, Credentials and HttpClient to every request; it is
        /// only assigned in the constructor.
        /// </summary>
        private TelecomVASAPI _client;

        /// <summary>
        /// Initializes a new instance of the Purchase class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal Purchase(TelecomVASAPI client)
        {
            // There is no null check here, so a null client only shows up when a request first
            // reads Client.BaseUri, as a NullReferenceException.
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
        /// Deletes an unlimmited subscription to profiles
        /// </summary>
        /// <param name='aid'>
        /// Account ID
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token.
        /// </param>
        /// <exception cref="HttpOperationException">
        /// Throws when unxpected response received
        /// </exception>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.PurchaseModel>> DeleteWithOperationResponseAsync(string aid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // aid is the only required value. Checking it first keeps Uri.EscapeDataString, which
            // rejects null, from failing later, and stops a trace from being opened for a call
            // that cannot run. An empty string passes and gives a URL ending in 'Purchase/'.
            if (aid == null)
            {
                throw new System.ArgumentNullException("aid");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // This ID stays null unless tracing is on. Every later trace call is guarded by the
            // same shouldTrace value read once above, so a null ID is never passed on and a
            // mid-call toggle cannot leave a trace half open.
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                System.Collections.Generic.Dictionary<string, object> tracingParameters = new System.Collections.Generic.Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "DeleteAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = this.Client.BaseUri.AbsoluteUri;
            var _url = new System.Text.StringBuilder();
            _url.Append("/EvriNia/TMP/Purchase/");
            // EscapeDataString percent-encodes reserved characters, so an aid such as 'a/b c'
            // becomes the single segment 'a%2Fb%20c' instead of adding path levels.
            _url.Append(System.Uri.EscapeDataString(aid));
            // The base and the relative path are joined with exactly one slash: a base ending in
            // '/api/' is trimmed to '/api', the path loses its leading '/', and the insert below
            // puts one '/' between them. The base's own path is kept, so the request goes under it
            // and not to the host root.
            if (_baseUrl.EndsWith("/"))
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            if (_url.ToString().StartsWith("/"))
            {
                _url.Remove(0, 1);
            }
            _url.Insert(0, _baseUrl + "/");
            // Any raw space left in the assembled text becomes %20 before the Uri constructor
            // parses it.
            _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            _httpRequest.Method = new System.Net.Http.HttpMethod("DELETE");
            _httpRequest.RequestUri = new System.Uri(_url.ToString());
            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // Cancellation is checked before each awaited step (credentials, send, body read),
                // so a cancelled token stops the call before more network work starts.
                cancellationToken.ThrowIfCancellationRequested();
                // The configured credentials add their authentication to the request; with no
                // credentials the request is sent as built.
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
            // The body is read before the status is checked, so error responses are read in full
            // too. The text is not put on the exception, whose Body is set to null, so callers
            // inspect ex.Response instead.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 counts as success. Any other code, 201 and 204 included, raises
            // HttpOperationException<object> carrying the request and response.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.PurchaseModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                EvriNia.DAL.Models.PurchaseModel _responseObj = new EvriNia.DAL.Models.PurchaseModel();
                Newtonsoft.Json.Linq.JToken _responseDoc = null;
                // An empty body is not parsed, and the Body is then a newly constructed
                // PurchaseModel with nothing loaded, not null. Non-empty text that is not valid
                // JSON makes JToken.Parse throw out of this method.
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
                // The closing trace entry records the result about to be returned; the error path
                // ends its trace with Error instead.
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            return _result;
        }

        /// <summary>
        /// Creates an unlimmited subscription to profiles
        /// </summary>
        /// <param name='aid'>
        /// Account ID
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token.
        /// </param>
        /// <exception cref="HttpOperationException">
        /// Throws when unxpected response received
        /// </exception>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.PurchaseModel>> PostWithOperationResponseAsync(string aid, string iDSubscription = default(string), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            if (aid == null)
            {
                throw new System.ArgumentNullException("aid");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                System.Collections.Generic.Dictionary<string, object> tracingParameters = new System.Collections.Generic.Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("iDSubscription", iDSubscription);
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = this.Client.BaseUri.AbsoluteUri;
            var _url = new System.Text.StringBuilder();
            _url.Append("/EvriNia/TMP/Purchase/");
            _url.Append(System.Uri.EscapeDataString(aid));
            System.Collections.Generic.List<string> _queryParameters = new System.Collections.Generic.List<string>();
            // A null iDSubscription adds no query string, so the URL matches the delete path. A
            // value such as 'x y' is sent as '?iDSubscription=x%20y', and an empty string still
            // adds 'iDSubscription=' with no value.
            if (iDSubscription != null)
            {
                _queryParameters.Add("iDSubscription=" + System.Uri.EscapeDataString(iDSubscription));
            }
            // The query is appended before the base is prefixed. The leading-slash trim below
            // looks only at the start of the string, so the query is left untouched.
            if (_queryParameters.Count > 0)
            {
                _url.Append("?" + string.Join("&", _queryParameters));
            }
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
            // POST is sent with no request body; all input travels in the path and query string.
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url.ToString());
            // Set Credentials
            if (this.Client.Credentials != null)
            {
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
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // This uses the same success rule as the delete call: only 200 returns a result.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.PurchaseModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                EvriNia.DAL.Models.PurchaseModel _responseObj = new EvriNia.DAL.Models.PurchaseModel();
                Newtonsoft.Json.Linq.JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = Newtonsoft.Json.Linq.JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // DeserializeJson fills the model from the parsed document; the field mapping
                    // is defined by PurchaseModel.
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
