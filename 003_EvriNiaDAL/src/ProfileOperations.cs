/*
 * Issues the profile requests of the service, DELETE, GET, POST and PUT under /EvriNia/Profile/,
 * each as a self-contained async method. Each one validates arguments, builds an absolute URL from
 * the client's BaseUri and lets the client's Credentials process the request. It then sends the
 * request through the client's HttpClient and parses a 200 JSON body into a ProfileModel. Delete
 * and get address a profile by account id and integer id in the path; post puts the name in the
 * path and put the id, and both turn every non-null optional setting into a query parameter. Any
 * status other than 200 throws HttpOperationException<object> with request and response attached,
 * and the only state kept is the TelecomVASAPI client passed at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL
{
    /// <summary>
    /// ProfileOperations operations.
    /// </summary>
    internal class ProfileOperations : IServiceOperations<TelecomVASAPI>, IProfileOperations
    {
        /// <summary>
        /// Shared client for all four operations; its BaseUri, Credentials and HttpClient are read
        /// on each call, so changes to them affect the next request.
        /// </summary>
        TelecomVASAPI _client;
        
        /// <summary>
        /// Stores the client exactly as passed; nothing checks it for null here, so a missing
        /// client only shows when an operation reads Client.BaseUri.
        /// </summary>
        internal ProfileOperations(TelecomVASAPI client)
        {
            _client = client;
        }

        public TelecomVASAPI Client
        {
            get { return _client; }
        }
        /// <summary>
        /// &lt;h2 id=&quot;catalog-profile-delete&quot;&gt;Delete
        /// Profile&lt;/h2&gt;&lt;p&gt;This will delete a profile.
        /// &lt;/p&gt;&lt;p&gt;Example Usage&lt;/p&gt;&lt;pre&gt;&lt;code
        /// class=&quot;http&quot;&gt;DELETE /EvriNia/Profile/{aid}/{id} HTTP
        /// /1.1 Accept:
        /// application/json&lt;/code&gt;&lt;/pre&gt;
        /// </summary>
        /// <param name='aid'>
        /// </param>
        /// <param name='id'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// </returns>
        public async System.Threading.Tasks.Task<HttpOperationResponse<ProfileModel>> DeleteWithOperationResponseAsync(string aid, int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // Only aid needs a check because id is a non-nullable int; zero or negative ids
                // are sent as they are, so -1 gives ".../Profile/{aid}/-1".
                throw new ArgumentNullException("aid");
            }
            // Tracing
            bool _shouldTrace = ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                // A fresh invocation id per call ties this call's Enter, SendRequest,
                // ReceiveResponse and Exit or Error records together in the trace.
                _invocationId = ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                // The int id is boxed into the dictionary, so tracers see it as a number rather
                // than text.
                tracingParameters.Add("id", id);
                ServiceClientTracing.Enter(_invocationId, this, "DeleteAsync", tracingParameters);
            }
            // Construct URL
            string _url = "/EvriNia/Profile/";
            _url += System.Uri.EscapeDataString(aid);
            _url += "/";
            // EscapeDataString leaves the digits of id.ToString() unchanged; it is applied only so
            // every path segment goes through the same encoding.
            _url += System.Uri.EscapeDataString(id.ToString());
            string _baseUrl = Client.BaseUri.AbsoluteUri;
            // Base and path slashes are trimmed so joining with one "/" never gives "//" and never
            // drops a separator, whether or not BaseUri ends in a slash.
            if (_baseUrl[_baseUrl.Length - 1] == '/')
            {
                _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl + "/" + _url;
            // Any space still left anywhere in the URL, including in the base, is turned into %20
            // before the Uri is built.
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            System.Net.Http.HttpRequestMessage _httpRequest = new System.Net.Http.HttpRequestMessage();
            // DELETE is sent with no content; the profile is identified only by the two path
            // segments.
            _httpRequest.Method = System.Net.Http.HttpMethod.Delete;
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // Cancellation is checked just before the credentials handler runs, so a request
                // cancelled during URL building is never passed to it.
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // The shared HttpClient of the owning client is used, so its timeout and default
            // headers apply to this request.
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // The body is read into a string before the status check, so it is consumed even on
            // failure, but the exception below does not carry it.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 is success; a 204 after a delete, for example, still throws, with Body left
            // null.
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
            var _result = new HttpOperationResponse<ProfileModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // A default ProfileModel is created first, so an empty 200 body yields that
                // default model rather than null.
                ProfileModel _responseModel = new ProfileModel();
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    // Parsing throws a Newtonsoft exception for non-JSON text, which escapes the
                    // method without an HttpOperationException wrapper.
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                    {
                        _responseModel.DeserializeJson(_responseDoc);
                    }
                // Body is set only inside the 200 branch, which is the only way execution reaches
                // here.
                _result.Body = _responseModel;
            }
            if (_shouldTrace)
            {
                ServiceClientTracing.Exit(_invocationId, _result);
            }
            // The returned object holds both the request and response messages, so callers can
            // read headers besides Body.
            return _result;
        }
        
        /// <summary>
        /// &lt;h2 id=&quot;catalog-profile-retrieve&quot;&gt;Retrieve
        /// Profile&lt;/h2&gt;&lt;p&gt;This will retrieve a profile.
        /// &lt;/p&gt;&lt;p&gt;Example Usage&lt;/p&gt;&lt;pre&gt;&lt;code
        /// class=&quot;http&quot;&gt;GET /EvriNia/Profile/{aid}/{id} HTTP
        /// /1.1 Accept:
        /// application/json&lt;/code&gt;&lt;/pre&gt;
        /// </summary>
        /// <param name='aid'>
        /// </param>
        /// <param name='id'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// </returns>
        public async System.Threading.Tasks.Task<HttpOperationResponse<ProfileModel>> GetWithOperationResponseAsync(string aid, int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // id needs no check as an int; a null aid is rejected before any tracing starts.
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
                tracingParameters.Add("id", id);
                // The traced method name is "GetAsync", matching the extension method callers use
                // rather than this method.
                ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
            }
            // Construct URL
            string _url = "/EvriNia/Profile/";
            _url += System.Uri.EscapeDataString(aid);
            _url += "/";
            // id 42 becomes the segment "42", giving ".../EvriNia/Profile/{aid}/42".
            _url += System.Uri.EscapeDataString(id.ToString());
            string _baseUrl = Client.BaseUri.AbsoluteUri;
            // Same joining rule as in DeleteWithOperationResponseAsync: exactly one slash between
            // base and path.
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
            // GET with no content; everything the server needs is in the path.
            _httpRequest.Method = System.Net.Http.HttpMethod.Get;
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // Credentials are optional; with Client.Credentials null the request is sent
                // unsigned.
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // Cancellation passed to SendAsync can abort the request while it is in flight as well
            // as before it starts.
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // ReadAsStringAsync takes no token, so cancellation is only checked just before the
            // read starts.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Any status other than 200, including a 404 for a missing profile, throws rather than
            // returning an empty model.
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
            var _result = new HttpOperationResponse<ProfileModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // An empty 200 body leaves this default model unfilled, so callers cannot tell it
                // apart from a profile with default values.
                ProfileModel _responseModel = new ProfileModel();
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    // Non-empty content must be valid JSON; DeserializeJson is only called when
                    // parsing produced a token.
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                    {
                        _responseModel.DeserializeJson(_responseDoc);
                    }
                _result.Body = _responseModel;
            }
            if (_shouldTrace)
            {
                ServiceClientTracing.Exit(_invocationId, _result);
            }
            // Returned only on 200, so Body is never null here.
            return _result;
        }
        
        /// <summary>
        /// &lt;h2 id=&quot;catalog-profile-create&quot;&gt;Create
        /// Profile&lt;/h2&gt;&lt;p&gt;This will create a profile.
        /// &lt;/p&gt;&lt;p&gt;Example Usage&lt;/p&gt;&lt;pre&gt;&lt;code
        /// class=&quot;http&quot;&gt;POST /EvriNia/Profile/{aid}/{name}HTTP
        /// /1.1 Accept:
        /// application/json&lt;/code&gt;&lt;/pre&gt;
        /// </summary>
        /// <param name='aid'>
        /// </param>
        /// <param name='name'>
        /// </param>
        /// <param name='agegroup'>
        /// </param>
        /// <param name='dailyplaytime'>
        /// </param>
        /// <param name='games'>
        /// </param>
        /// <param name='fairytales'>
        /// </param>
        /// <param name='lullabies'>
        /// </param>
        /// <param name='audiobooks'>
        /// </param>
        /// <param name='dob'>
        /// </param>
        /// <param name='filterByAgeGroup'>
        /// </param>
        /// <param name='gender'>
        /// </param>
        /// <param name='filterByGender'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// </returns>
        public async System.Threading.Tasks.Task<HttpOperationResponse<ProfileModel>> PostWithOperationResponseAsync(string aid, string name, string agegroup = default(string), int? dailyplaytime = default(int?), bool? games = default(bool?), bool? fairytales = default(bool?), bool? lullabies = default(bool?), bool? audiobooks = default(bool?), string dob = default(string), bool? filterByAgeGroup = default(bool?), string gender = default(string), bool? filterByGender = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // aid and name are both required because each fills a path segment.
                throw new ArgumentNullException("aid");
            }
            if (name == null)
            {
                // An empty name passes this check and yields ".../Profile/{aid}/" with an empty
                // last segment.
                throw new ArgumentNullException("name");
            }
            // Tracing
            bool _shouldTrace = ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("aid", aid);
                tracingParameters.Add("name", name);
                tracingParameters.Add("agegroup", agegroup);
                tracingParameters.Add("dailyplaytime", dailyplaytime);
                tracingParameters.Add("games", games);
                tracingParameters.Add("fairytales", fairytales);
                tracingParameters.Add("lullabies", lullabies);
                tracingParameters.Add("audiobooks", audiobooks);
                tracingParameters.Add("dob", dob);
                tracingParameters.Add("filterByAgeGroup", filterByAgeGroup);
                tracingParameters.Add("gender", gender);
                tracingParameters.Add("filterByGender", filterByGender);
                // All twelve parameters are traced, nulls included, so the trace shows which
                // optional settings were left out.
                ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            string _url = "/EvriNia/Profile/";
            _url += System.Uri.EscapeDataString(aid);
            _url += "/";
            // The name is escaped into the path, so "a b" is sent as "a%20b" and "a/b" as "a%2Fb".
            _url += System.Uri.EscapeDataString(name);
            // Query parameters are gathered in a fixed order, the order of the checks below,
            // whatever order the caller named them in.
            List<string> _queryParameters = new List<string>();
            if (agegroup != null)
            {
                // Null strings are left out entirely, while an empty string is still sent, as
                // "agegroup=".
                _queryParameters.Add("agegroup=" + System.Uri.EscapeDataString(agegroup));
            }
            if (dailyplaytime != null)
            {
                // dailyplaytime is written in decimal form, so 90 becomes "dailyplaytime=90".
                _queryParameters.Add("dailyplaytime=" + System.Uri.EscapeDataString(dailyplaytime.Value.ToString()));
            }
            if (games != null)
            {
                // bool.ToString gives "True" or "False"; ToLower turns these into "true" or
                // "false" for the query string.
                _queryParameters.Add("games=" + System.Uri.EscapeDataString(games.Value.ToString().ToLower()));
            }
            if (fairytales != null)
            {
                _queryParameters.Add("fairytales=" + System.Uri.EscapeDataString(fairytales.Value.ToString().ToLower()));
            }
            if (lullabies != null)
            {
                _queryParameters.Add("lullabies=" + System.Uri.EscapeDataString(lullabies.Value.ToString().ToLower()));
            }
            if (audiobooks != null)
            {
                // Each nullable flag is sent only when it has a value; false is sent explicitly as
                // "false", null sends nothing.
                _queryParameters.Add("audiobooks=" + System.Uri.EscapeDataString(audiobooks.Value.ToString().ToLower()));
            }
            if (dob != null)
            {
                // dob is passed through as text with no date formatting or validation; only
                // reserved characters are escaped.
                _queryParameters.Add("dob=" + System.Uri.EscapeDataString(dob));
            }
            if (filterByAgeGroup != null)
            {
                _queryParameters.Add("filterByAgeGroup=" + System.Uri.EscapeDataString(filterByAgeGroup.Value.ToString().ToLower()));
            }
            if (gender != null)
            {
                // gender is free text; EscapeDataString keeps characters such as "&" or "=" from
                // splitting it into extra parameters.
                _queryParameters.Add("gender=" + System.Uri.EscapeDataString(gender));
            }
            if (filterByGender != null)
            {
                _queryParameters.Add("filterByGender=" + System.Uri.EscapeDataString(filterByGender.Value.ToString().ToLower()));
            }
            if (_queryParameters.Count > 0)
            {
                // With games true and gender "f" only, the URL ends in
                // "/Profile/{aid}/{name}?games=true&gender=f"; with no settings, no "?" is added.
                _url += "?" + string.Join("&", _queryParameters);
            }
            string _baseUrl = Client.BaseUri.AbsoluteUri;
            // The query is already attached to _url, so the slash trimming touches only the base
            // and the path's leading slash.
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
            // POST has no content; every setting travels in the query string, so the URL grows
            // with each non-null argument.
            _httpRequest.Method = new System.Net.Http.HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // Credentials are applied after the full URL is fixed, so the credentials handler
                // sees the final request URI.
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Send Request
            if (_shouldTrace)
            {
                ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // A 201 Created response is also treated as failure here, since only 200 is accepted.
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
            var _result = new HttpOperationResponse<ProfileModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // Filled from JSON only when the body is non-empty; otherwise the default model is
                // returned.
                ProfileModel _responseModel = new ProfileModel();
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                    {
                        _responseModel.DeserializeJson(_responseDoc);
                    }
                _result.Body = _responseModel;
            }
            if (_shouldTrace)
            {
                // Exit is traced only on success; failure paths end with an Error trace and throw
                // instead.
                ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
        
        /// <summary>
        /// &lt;h2 id=&quot;catalog-profile-update&quot;&gt;Update
        /// Profile&lt;/h2&gt;&lt;p&gt;This will update a profile. Only true
        /// values are evaluated. Returns updated details.&lt;/p&gt;&lt;p&gt;
        /// Example Usage&lt;/p&gt;&lt;pre&gt;&lt;code
        /// class=&quot;http&quot;&gt;PUT /EvriNia/Profile/{aid}/{id}  HTTP
        /// /1.1 Accept:
        /// application/json&lt;/code&gt;&lt;/pre&gt;
        /// </summary>
        /// <param name='aid'>
        /// </param>
        /// <param name='id'>
        /// </param>
        /// <param name='name'>
        /// </param>
        /// <param name='agegroup'>
        /// </param>
        /// <param name='dailyplaytime'>
        /// </param>
        /// <param name='games'>
        /// </param>
        /// <param name='fairytales'>
        /// </param>
        /// <param name='lullabies'>
        /// </param>
        /// <param name='audiobooks'>
        /// </param>
        /// <param name='dob'>
        /// </param>
        /// <param name='filterByAgeGroup'>
        /// </param>
        /// <param name='gender'>
        /// </param>
        /// <param name='filterByGender'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// </returns>
        public async System.Threading.Tasks.Task<HttpOperationResponse<ProfileModel>> PutWithOperationResponseAsync(string aid, int id, string name = default(string), string agegroup = default(string), int? dailyplaytime = default(int?), bool? games = default(bool?), bool? fairytales = default(bool?), bool? lullabies = default(bool?), bool? audiobooks = default(bool?), string dob = default(string), bool? filterByAgeGroup = default(bool?), string gender = default(string), bool? filterByGender = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (aid == null)
            {
                // Only aid is required; unlike post, name is optional here and travels as a query
                // parameter.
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
                tracingParameters.Add("id", id);
                tracingParameters.Add("name", name);
                tracingParameters.Add("agegroup", agegroup);
                tracingParameters.Add("dailyplaytime", dailyplaytime);
                tracingParameters.Add("games", games);
                tracingParameters.Add("fairytales", fairytales);
                tracingParameters.Add("lullabies", lullabies);
                tracingParameters.Add("audiobooks", audiobooks);
                tracingParameters.Add("dob", dob);
                tracingParameters.Add("filterByAgeGroup", filterByAgeGroup);
                tracingParameters.Add("gender", gender);
                tracingParameters.Add("filterByGender", filterByGender);
                // The traced method name is "PutAsync", keeping trace records consistent with the
                // extension method name.
                ServiceClientTracing.Enter(_invocationId, this, "PutAsync", tracingParameters);
            }
            // Construct URL
            string _url = "/EvriNia/Profile/";
            _url += System.Uri.EscapeDataString(aid);
            _url += "/";
            // The id fills the last path segment, so put and delete address the same resource path
            // for the same aid and id.
            _url += System.Uri.EscapeDataString(id.ToString());
            List<string> _queryParameters = new List<string>();
            // Every field, name included, is added only when non-null, so a call with just aid and
            // id sends no query string at all.
            if (name != null)
            {
                _queryParameters.Add("name=" + System.Uri.EscapeDataString(name));
            }
            if (agegroup != null)
            {
                _queryParameters.Add("agegroup=" + System.Uri.EscapeDataString(agegroup));
            }
            if (dailyplaytime != null)
            {
                _queryParameters.Add("dailyplaytime=" + System.Uri.EscapeDataString(dailyplaytime.Value.ToString()));
            }
            if (games != null)
            {
                // false is sent as "games=false", unlike null, which leaves games out of the URL.
                _queryParameters.Add("games=" + System.Uri.EscapeDataString(games.Value.ToString().ToLower()));
            }
            if (fairytales != null)
            {
                _queryParameters.Add("fairytales=" + System.Uri.EscapeDataString(fairytales.Value.ToString().ToLower()));
            }
            if (lullabies != null)
            {
                _queryParameters.Add("lullabies=" + System.Uri.EscapeDataString(lullabies.Value.ToString().ToLower()));
            }
            if (audiobooks != null)
            {
                _queryParameters.Add("audiobooks=" + System.Uri.EscapeDataString(audiobooks.Value.ToString().ToLower()));
            }
            if (dob != null)
            {
                // dob is escaped as given, so any separators it contains are percent-encoded only
                // if reserved.
                _queryParameters.Add("dob=" + System.Uri.EscapeDataString(dob));
            }
            if (filterByAgeGroup != null)
            {
                _queryParameters.Add("filterByAgeGroup=" + System.Uri.EscapeDataString(filterByAgeGroup.Value.ToString().ToLower()));
            }
            if (gender != null)
            {
                _queryParameters.Add("gender=" + System.Uri.EscapeDataString(gender));
            }
            if (filterByGender != null)
            {
                _queryParameters.Add("filterByGender=" + System.Uri.EscapeDataString(filterByGender.Value.ToString().ToLower()));
            }
            // For example, id 7 with only games=false gives
            // ".../EvriNia/Profile/{aid}/7?games=false".
            if (_queryParameters.Count > 0)
            {
                // Parameters are joined with "&" in the code's fixed order, after the single "?".
                _url += "?" + string.Join("&", _queryParameters);
            }
            // Same base-and-path joining as in the other three methods.
            string _baseUrl = Client.BaseUri.AbsoluteUri;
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
            // PUT carries no content; the update is described entirely by the query string.
            _httpRequest.Method = new System.Net.Http.HttpMethod("PUT");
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
                ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // The response is awaited with the caller's token; a cancellation here surfaces as an
            // OperationCanceledException from SendAsync.
            System.Net.Http.HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            System.Net.HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 counts as a successful update; any other status throws with the response
            // attached and Body null.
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
            var _result = new HttpOperationResponse<ProfileModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // The updated profile is read from the response body; an empty 200 body gives a
                // default model.
                ProfileModel _responseModel = new ProfileModel();
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                    {
                        _responseModel.DeserializeJson(_responseDoc);
                    }
                _result.Body = _responseModel;
            }
            if (_shouldTrace)
            {
                ServiceClientTracing.Exit(_invocationId, _result);
            }
            // On success the wrapper carries the request, the response and the parsed model
            // together.
            return _result;
        }
    }
}
