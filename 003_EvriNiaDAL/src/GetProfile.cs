/*
 * Sends a POST with no request body to EvriNia/GetProfile/{aid}/{id}, with both values carried in
 * the path. The reply comes back as a ProfileModel, wrapped together with the HTTP request and
 * response. aid is required and is checked before any tracing or network work; id is an int placed
 * after it. The rest follows the shared sequence: join the path to the client's base address,
 * apply credentials and send through the client's HttpClient. It then throws on any status other
 * than 200 and otherwise parses the JSON body into the model.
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
    /// GetProfile operations.
    /// </summary>
    internal class GetProfile : IServiceOperations<TelecomVASAPI>, IGetProfile
    {
        /// <summary>
        /// Initializes a new instance of the GetProfile class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal GetProfile(TelecomVASAPI client)
        {
            // The client stored here provides the base address, credentials and HttpClient; they
            // are read from it afresh on each call.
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
        /// Set the profile id of a user.
        /// </summary>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.ProfileModel>> PostWithOperationResponseAsync(string aid, int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // A null aid throws ArgumentNullException before tracing starts, so no trace entry
                // is written for a rejected call. An empty string passes the check and yields a
                // path with an empty segment, such as GetProfile//5.
                throw new ArgumentNullException("aid");
            }
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("id", id);
                // The trace label is PostAsync, the name of the extension method that callers use.
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "/EvriNia/GetProfile/{aid}/{id}";
            // EscapeDataString encodes reserved characters. An aid containing "/" becomes "%2F"
            // and stays a single path segment instead of adding a level; a space becomes "%20".
            _url = _url.Replace("{aid}", System.Uri.EscapeDataString(aid));
            // Example: aid "ab" and id 5 give EvriNia/GetProfile/ab/5 once the leading slash is
            // trimmed and the base address is prefixed.
            _url = _url.Replace("{id}", System.Uri.EscapeDataString(id.ToString()));
            var _baseUrl = Client.BaseUri.AbsoluteUri;
            // The code trims one trailing slash from the base and one leading slash from the path
            // before joining them with "/". A base ending with or without a slash therefore gives
            // the same single-slash result.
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
            // The POST has no content set on the request; both inputs travel only in the URL.
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            // Cancellation is checked before the send and again after the response arrives. A
            // token cancelled between those points throws OperationCanceledException instead of
            // returning a result.
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 is success. Any other status, including 201 or 204, is traced as an error
            // and thrown as HttpOperationException, with the request and response attached and
            // Body null, so callers read the failure from its Response.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.ProfileModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                EvriNia.DAL.Models.ProfileModel _responseObject = new EvriNia.DAL.Models.ProfileModel();
                JToken _responseDoc = null;
                // With an empty reply, Body becomes a new ProfileModel with nothing read into it
                // rather than null; invalid JSON makes JToken.Parse throw.
                if (string.IsNullOrEmpty(_responseContent) == false)
                {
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
            return _result;
        }
    }
}
