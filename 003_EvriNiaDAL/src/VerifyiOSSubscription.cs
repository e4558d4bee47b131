/*
 * Posts receipt data to the service's VerifyiOSSubscription endpoint and turns the reply into a
 * ResponseAppleStoreStatus. PostWithOperationResponseAsync builds the URL from the client's
 * BaseUri plus optional query values, lets the client's credentials act on the request, and posts
 * the receipt as a JSON string. Any status other than 200 throws HttpOperationException. A 200
 * reply is parsed with JToken.Parse, handed to ResponseAppleStoreStatus.DeserializeJson, and
 * returned along with the request and response. Tracing calls wrap each step when
 * ServiceClientTracing is enabled.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL.Models;

namespace EvriNia.DAL
{
    /// <summary>
    /// VerifyiOSSubscription operations.
    /// </summary>
    internal class VerifyiOSSubscription : Microsoft.Rest.IServiceOperations<TelecomVASAPI>, IVerifyiOSSubscription
    {
        /// <summary>
        /// The shared client that supplies BaseUri, Credentials and HttpClient for every request
        /// this class sends.
        /// </summary>
        private TelecomVASAPI _client;

        /// <summary>
        /// Initializes a new instance of the VerifyiOSSubscription class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal VerifyiOSSubscription(TelecomVASAPI client)
        {
            _client = client;
        }

        /// <summary>
        /// Gets a reference to the TelecomVASAPI
        /// </summary>
        public  TelecomVASAPI Client
        {
            get { return _client; }
        }

        /// <summary>
        /// Verify iOS subscription.
        /// </summary>
        /// <param name='receiptData'>
        /// Receipt data.
        /// </param>
        /// <param name='msisdn'>
        /// Msisdn
        /// </param>
        /// <param name='appleSubscriptionID'>
        /// Apple subscription ID.
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <exception cref="Microsoft.Rest.SerializationException">
        /// Thrown when unable to deserialize the response
        /// </exception>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ResponseAppleStoreStatus>> PostWithOperationResponseAsync(string receiptData, string msisdn = default(string), string appleSubscriptionID = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Client Call Segment 1 - Declaring the parameters
            if (receiptData == null)
            {
                // Checked before any tracing or I/O, so a null receipt fails at once. msisdn and
                // appleSubscriptionID may be null, and are then left off the URL.
                throw new System.ArgumentNullException("receiptData");
            }
            
            // Tracing  
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // Stays null unless tracing is on; every later trace call is guarded by shouldTrace,
            // so it is never used while null.
            string invocationId = null;

            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                System.Collections.Generic.Dictionary<string, object> tracingParameters = new System.Collections.Generic.Dictionary<string, object>();
                tracingParameters.Add("receiptData", receiptData);
                tracingParameters.Add("msisdn", msisdn);
                tracingParameters.Add("appleSubscriptionID", appleSubscriptionID);
                // The trace entry is labelled PostAsync rather than this method's name, and it
                // records the raw parameter values.
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            string _url = "";
            _url += "/EvriNia/VerifyiOSSubscription";
            System.Collections.Generic.List<string> _queryParameters = new System.Collections.Generic.List<string>();
            if (msisdn != null)
            {
                // EscapeDataString percent-encodes reserved characters, so "a b+c" becomes
                // "a%20b%2Bc". An empty string is not null and still adds "msisdn=".
                _queryParameters.Add("msisdn=" + System.Uri.EscapeDataString(msisdn));
            }
            if (appleSubscriptionID != null)
            {
                _queryParameters.Add("appleSubscriptionID=" + System.Uri.EscapeDataString(appleSubscriptionID));
            }
            if (_queryParameters.Count > 0)
            {
                // With both values set this gives
                // "/EvriNia/VerifyiOSSubscription?msisdn=...&appleSubscriptionID=...".
                _url += "?" + string.Join("&", _queryParameters);
            }
            string _baseUrl = this.Client.BaseUri.AbsoluteUri;
            // Trim '/' character from the end of _baseUrl and beginning of _url
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            // With a BaseUri ending in "/api/", both slashes have been trimmed, so joining yields
            // exactly one: ".../api/EvriNia/VerifyiOSSubscription".
            _url = _baseUrl + "/" + _url;
            // Any spaces left in the joined string are encoded as %20 before the Uri is built; the
            // query values were already escaped above.
            _url = _url.Replace(" ", "%20");
            
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            System.Net.Http.HttpResponseMessage _httpResponse = null;
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (this.Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Credentials run before the body is attached, so ProcessHttpRequestAsync sees the
                // method and URL but no content yet.
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            
            // Serialize Request
            string _requestContent = null;
            // JValue serialises the receipt as a single JSON string literal with quotes and
            // escapes, so a receipt abc"d is sent as "abc\"d"; the body is never a JSON object.
            _requestContent = new JValue(receiptData).ToString(Formatting.Indented);
            _httpRequest.Content = new System.Net.Http.StringContent(_requestContent, System.Text.Encoding.UTF8);
            // StringContent sets a text/plain content type with a UTF-8 charset. This line
            // replaces it with bare application/json, which drops the charset parameter.
            _httpRequest.Content.Headers.ContentType =System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
            // Send Request
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            // The status is read and the whole body is buffered as a string before the status is
            // judged.
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only exactly 200 counts as success, so 201 or 204 also throw. The exception carries
            // the request and response, with Body left null.
            if ((int)_statusCode != 200)
            {
                Microsoft.Rest.HttpOperationException<object> ex = new Microsoft.Rest.HttpOperationException<object>();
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
            Microsoft.Rest.HttpOperationResponse<ResponseAppleStoreStatus> _result = new Microsoft.Rest.HttpOperationResponse<ResponseAppleStoreStatus>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                ResponseAppleStoreStatus _responseAppleStoreStatus = new ResponseAppleStoreStatus();
                JToken _responseAppleStoreStatusValue = null;
                // An empty body is not parsed, and the result then holds a
                // ResponseAppleStoreStatus on which DeserializeJson was never called. Malformed
                // JSON makes JToken.Parse throw.
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseAppleStoreStatusValue = JToken.Parse(_responseContent);
                }
                if (_responseAppleStoreStatusValue != null)
                {
                    _responseAppleStoreStatus.DeserializeJson(_responseAppleStoreStatusValue);
                }
                _result.Body = _responseAppleStoreStatus;
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            // The HttpResponseMessage inside the result goes back to the caller; this method does
            // not dispose it.
            return _result;
        }
    }
}
