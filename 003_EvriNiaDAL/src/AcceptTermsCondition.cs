/*
 * Sends a POST to the EvriNia accept-terms route for one id and turns a 200 reply into an
 * AcceptTermsConditionModel, wrapped together with its request and response. The operation class
 * holds the shared TelecomVASAPI client, and each call takes the base URI, the optional
 * credentials and the HttpClient from it. A call runs these steps in order: check the argument,
 * open an optional trace, build the URL, apply credentials, send, then either throw an
 * HttpOperationException for a non-200 status or parse the JSON body into the model.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// AcceptTermsCondition operations.
    /// </summary>
    internal class AcceptTermsCondition : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IAcceptTermsCondition
    {
        /// <summary>
        /// Service client given at construction; each request reads BaseUri, Credentials and
        /// HttpClient from it through the Client property.
        /// </summary>
        private TelecomVASAPI _client;

        /// <summary>
        /// Initializes a new instance of the AcceptTermsCondition class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal AcceptTermsCondition(TelecomVASAPI client)
        {
            _client = client;
        }

        /// <summary>
        /// Gets a reference to TelecomVASAPI.
        /// </summary>
        public TelecomVASAPI Client
        {
            get { return _client; }
        }

        /// <summary>
        /// Returns the accept terms condition status.
        /// </summary>
        /// <param name='mid'>
        /// ID Required
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// A Rest exception with payload.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a required parameter is null
        /// </exception>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.AcceptTermsConditionModel>> PostWithOperationResponseAsync(string mid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validation runs before tracing starts, so a null id throws without any Enter record.
            if (mid == null)
            {
                throw new System.ArgumentNullException("mid");
            }
            // Read once so that Enter, SendRequest, ReceiveResponse, Error and Exit are either all
            // skipped or all share one invocation id, even if tracing is switched on or off during
            // the call.
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("mid", mid);
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            _url += "/EvriNia/AcceptTermsCondition/";
            // The id is percent-encoded as a single path segment, e.g. "a b/c" becomes
            // "a%20b%2Fc", so it cannot add extra path levels.
            _url += System.Uri.EscapeDataString(mid);
            string _baseUrl_dbg = Client.BaseUri.AbsoluteUri;
            if (_baseUrl_dbg[_baseUrl_dbg.Length - 1] == '/')
            {
                _baseUrl_dbg = _baseUrl_dbg.Substring(0, _baseUrl_dbg.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl_dbg + "/" + _url;
            // The id is already escaped, so this only encodes spaces that remain after joining,
            // such as ones in the base URI.
            _url = _url.Replace(" ", "%20");

            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);

            // Send Request
            if (Client.Credentials != null)
            {
                // Credentials run before the SendRequest trace, so the traced request includes any
                // headers they add.
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // ReadAsStringAsync gets no token, so the check just above is the last point where
            // cancellation is observed.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Only exactly 200 counts as success; 201, 204 or any other code throws with Body
            // null, and the exception keeps the request and response for inspection.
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

            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.AcceptTermsConditionModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;

            // Deserialize Response
            if ((int)_statusCode == 200)
            {

                // The model is created before parsing, so an empty 200 body still yields a
                // non-null default model; malformed JSON makes JToken.Parse throw out of the call.
                EvriNia.DAL.Models.AcceptTermsConditionModel _responseObject = new EvriNia.DAL.Models.AcceptTermsConditionModel();
                JToken _responseDoc = null;
                if (_responseContent != null && _responseContent.Length > 0)
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    _responseObject.DeserializeJson(_responseDoc);
                }
                _result.Body = _responseObject;

            }
            if (shouldTrace)
            {
                // Exit is traced only on the success path; the failure path ends with Error before
                // the throw.
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            return _result;
        }
    }
}
