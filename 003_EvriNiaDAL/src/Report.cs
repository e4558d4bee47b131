/*
 * Fetches usage-report data for one profile of an account over a date range, and asks the service
 * to start building a report file. The GET call puts the account, profile and both date strings
 * into the path and turns a 200 reply into a UsageDataReport. The POST call takes no inputs and
 * returns the reply rewritten as indented JSON text. Both calls use the client's BaseUri,
 * credentials and HttpClient, and any status but 200 becomes an HttpOperationException. The two
 * calls share nothing but the TelecomVASAPI client, and ReportExtensions wraps the POST call and
 * returns its Body.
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
    /// ReportOperations operations.
    /// </summary>
    internal class Report : IServiceOperations<TelecomVASAPI>, IReport
    {
        /// <summary>
        /// Service client that supplies BaseUri, Credentials and HttpClient to both calls; it is
        /// only assigned in the constructor.
        /// </summary>
        private TelecomVASAPI _client;

        /// <summary>
        /// Initializes a new instance of the Report class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal Report(TelecomVASAPI client)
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
        /// Gets report json from the database. Use 'EvriNia/GenerateReport/' to start generation of report file based on generated json.
        /// </summary>
        /// <param name='aid'>
        /// Account ID
        /// </param>
        /// <param name='profileid'>
        /// Profile ID
        /// </param>
        /// <param name='startDate'>
        /// Start date in format 'dd-mm-yyyy'
        /// </param>
        /// <param name='endDate'>
        /// End date in format 'dd-mm-yyyy'
        /// </param>
        /// <param name='cancellationToken'>
        /// Cancellation token.
        /// </param>
        /// <exception cref="HttpOperationException">
        /// Throws when unxpected response received
        /// </exception>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.UsageDataReport>> GetWithOperationResponseAsync(string aid, int profileid, string startDate, string endDate, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // All three strings are required and are checked before tracing starts; profileid is
            // an int and needs no check. Empty strings pass and make empty path segments, so an
            // empty endDate leaves the URL ending in '/'.
            if (aid == null)
            {
                throw new System.ArgumentNullException("aid");
            }
            if (startDate == null)
            {
                throw new System.ArgumentNullException("startDate");
            }
            if (endDate == null)
            {
                throw new System.ArgumentNullException("endDate");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                // The ID is created only under tracing. Each later trace call checks the same
                // shouldTrace value, so the ID is never used while null.
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                System.Collections.Generic.Dictionary<string, object> tracingParameters = new System.Collections.Generic.Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("profileid", profileid);
                tracingParameters.Add("startDate", startDate);
                tracingParameters.Add("endDate", endDate);
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "GetAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = this.Client.BaseUri.AbsoluteUri;
            var _url = new System.Text.StringBuilder();
            _url.Append("/EvriNia/Report/");
            _url.Append(System.Uri.EscapeDataString(aid));
            _url.Append("/");
            _url.Append(System.Uri.EscapeDataString(profileid.ToString()));
            _url.Append("/");
            // The dates are sent as given, with no parsing or format check. Escaping leaves a
            // dd-mm-yyyy value unchanged, while a slash in it would become %2F and stay inside one
            // segment.
            _url.Append(System.Uri.EscapeDataString(startDate));
            _url.Append("/");
            _url.Append(System.Uri.EscapeDataString(endDate));
            // Exactly one slash joins base and path: a trailing '/' on the base and the leading
            // '/' of the path are both removed, and the insert adds one back, so a base ending in
            // '/api/' gives '/api/EvriNia/Report/...'.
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
            // GET carries no body; every input is in the path.
            _httpRequest.Method = new System.Net.Http.HttpMethod("GET");
            _httpRequest.RequestUri = new System.Uri(_url.ToString());
            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // Cancellation is checked before each awaited step, so a cancelled token stops the
                // call before the next network round starts.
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
            // The body is read before the status check, so failed calls are read too. The
            // exception below does not carry that text; its Body is null and the response is
            // attached instead.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 succeeds. Other codes, including 201 and 204, throw
            // HttpOperationException<object> with the request and response attached.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<EvriNia.DAL.Models.UsageDataReport>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                EvriNia.DAL.Models.UsageDataReport _responseObj = new EvriNia.DAL.Models.UsageDataReport();
                Newtonsoft.Json.Linq.JToken _responseDoc = null;
                // An empty 200 body yields an empty UsageDataReport rather than null, and
                // malformed JSON throws from JToken.Parse.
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

        /// <summary>
        /// Starts to generate report file based on *Report.json file. Document provides file URL without fully qualified domain name.
        /// </summary>
        /// <param name='cancellationToken'>
        /// Cancellation token.
        /// </param>
        /// <exception cref="HttpOperationException">
        /// Throws when unxpected response received
        /// </exception>
        public async System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<string>> PostWithOperationResponseAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                // There are no inputs, so Enter receives an empty parameter dictionary.
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                System.Collections.Generic.Dictionary<string, object> tracingParameters = new System.Collections.Generic.Dictionary<string, object>();
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = this.Client.BaseUri.AbsoluteUri;
            var _url = new System.Text.StringBuilder();
            // This is a fixed path with no parameters and no query. After the join below, the
            // request goes to the base plus '/EvriNia/GenerateReport'.
            _url.Append("/EvriNia/GenerateReport");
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
            // POST is sent with no content and no parameters.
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
            // Same rule as the GET call: any status other than 200 throws, with Body null on the
            // exception.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<string>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // Unlike the calls that return models, no object is built in advance here, so an
                // empty body leaves Body null.
                string _responseObj = null;
                Newtonsoft.Json.Linq.JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = Newtonsoft.Json.Linq.JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // The parsed JSON is written back out as indented JSON text instead of being
                    // turned into a value. A JSON string reply keeps its quotes, and an object
                    // reply is reformatted across lines.
                    _responseObj = _responseDoc.ToString(Newtonsoft.Json.Formatting.Indented);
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
