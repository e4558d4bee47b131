/*
 * Sends a parameterless POST to a fixed provisioning endpoint and reports success only by not
 * throwing. The class keeps the TelecomVASAPI client passed at construction and uses its BaseUri,
 * Credentials and HttpClient for the request. PostWithOperationResponseAsync builds the URL,
 * applies credentials, sends the request, and throws on any status except 200. On success it
 * returns a result whose Body is null, with the raw request and response attached. Tracing, when
 * enabled, links the call's events through one invocation id.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// TechnicalProvisioning
    /// </summary>
    internal class TechnicalProvisioningPUSH : IServiceOperations<TelecomVASAPI>, ITechnicalProvisioningPUSH
    {
        /// <summary>
        /// Initializes a new instance of the TechnicalProvisioningPUSH class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal TechnicalProvisioningPUSH(TelecomVASAPI client)
        {
            // The client is stored without a check; a null client only fails when Client is first
            // used during URL building.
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
        /// Technical Provisioning
        /// </summary>
        /// <param name='cancellationToken'>
        /// Cancellation token for the request.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <exception cref="Microsoft.Rest.SerializationException">
        /// Thrown when unable to deserialize the response
        /// </exception>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<object>> PostWithOperationResponseAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                // Enter gets an empty parameter dictionary because the operation takes no
                // arguments.
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "/EvriNia/TMP/TechnicalProvisioningPUSH";
            var _baseUrl = Client.BaseUri.AbsoluteUri;
            // Trimming the base's trailing slash and the path's leading slash, then joining with
            // one "/", leaves one separator; a base ending in "/api/" gives
            // ".../api/EvriNia/TMP/TechnicalProvisioningPUSH".
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl + "/" + _url;
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            // No Content is assigned, so the POST carries no request body.
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // When Credentials is set, its authentication data is applied to the request; when
                // it is null, the request is sent as built.
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // Cancellation is checked right before the send, and the same token is passed into
            // SendAsync.
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // The reply text is read here, but it is not parsed on either path.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Any status other than 200 throws with the request and response attached and Body set
            // to null.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<object>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Body is null whatever a 200 reply contains, so callers learn of success only from
            // the absence of an exception and can reach the reply through Response.
            object _responseObject = null;
            _result.Body = _responseObject;
            if (_shouldTrace)
            {
                // Exit closes the trace for a successful call; the failure path ends with Error
                // instead.
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
    }
}
