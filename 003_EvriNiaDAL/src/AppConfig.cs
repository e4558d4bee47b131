/*
 * Wraps two HTTP calls on the service client's base address, a GET and a POST against the
 * AppConfig route, each returning a parsed AppConfigModel inside an HttpOperationResponse. Both
 * methods follow the same steps: optional tracing entry, building the URL from Client.BaseUri,
 * letting Client.Credentials alter the request, sending through Client.HttpClient, rejecting any
 * status other than 200 with an HttpOperationException, then filling a new model from the JSON
 * text. The only state is the client passed to the constructor, which every call shares. The
 * extension class in this document calls these methods and hands callers only Body.
 */
namespace EvriNia.DAL
{
  using System;
  using System.Collections.Generic;
  using System.Net;
  using System.Net.Http;
  using System.Threading;
  using System.Threading.Tasks;
  using Microsoft.Rest;
  using Models;
  using Newtonsoft.Json.Linq;

  /// <summary>
  /// AppConfig operations.
  /// </summary>
  internal class AppConfig : IServiceOperations<TelecomVASAPI>, IAppConfig
  {
    /// <summary>
    /// Service client that supplies BaseUri, Credentials and HttpClient to both requests; the
    /// constructor sets it and nothing here reassigns it.
    /// </summary>
    private TelecomVASAPI _client;

    /// <summary>
    /// Initializes a new instance of the AppConfig class.
    /// </summary>
    /// <param name='client'>
    /// Reference to the service client.
    /// </param>
    internal AppConfig(TelecomVASAPI client)
    {
      // The reference is stored as given, so a null client is only noticed when a request method
      // first reads Client.
      _client = client;
    }

    /// <summary>
    /// Gets a reference to the TelecomVASAPI
    /// </summary>
    public TelecomVASAPI Client => _client;

    /// <summary>
    /// เงื่อนไขต่างๆเบื้องต้น เช่น 1. SALTs  2. AES Key 3. RSA Public Key
    /// </summary>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    public async Task<HttpOperationResponse<AppConfigModel>> GetWithOperationResponseAsync(CancellationToken cancellationToken = default(CancellationToken))
    {
      // Tracing state is read once, so Enter, SendRequest, ReceiveResponse, Error and Exit all
      // follow the same decision for this call, even if tracing is switched on or off during an
      // await.
      bool _shouldTrace = ServiceClientTracing.IsEnabled;
      string _invocationId = null;
      if (_shouldTrace)
      {
        // The invocation id ties every trace event of this one call together; the parameter
        // dictionary stays empty because the GET takes no arguments.
        _invocationId = ServiceClientTracing.NextInvocationId.ToString();
        Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
        ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
      }

      string _baseUrl = Client.BaseUri.AbsoluteUri;
      if (_baseUrl[_baseUrl.Length - 1] == '/')
      {
        _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
      }
      string _url = _baseUrl + "/EvriNia/AppConfig";
      _url = _url.Replace(" ", "%20");

      HttpRequestMessage _httpRequest = new HttpRequestMessage();
      _httpRequest.Method = HttpMethod.Get;
      _httpRequest.RequestUri = new Uri(_url);
      // When credentials are set they may change the request, for example by adding headers,
      // before it is traced and sent; the token is checked first so a cancelled call does no
      // credential work.
      if (Client.Credentials != null)
      {
        cancellationToken.ThrowIfCancellationRequested();
        await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
      }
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
      // The body is read as text before the status check, but on a non-200 response it is not
      // copied onto the exception.
      string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
      // Only 200 counts as success; 201, 204 or any other code throws, carrying the request and
      // response so the caller can inspect status and headers.
      if (_statusCode != HttpStatusCode.OK)
      {
        HttpOperationException<object> ex = new HttpOperationException<object>();
        ex.Request = _httpRequest;
        ex.Response = _httpResponse;
        ex.Body = null;
        if (_shouldTrace)
        {
          ServiceClientTracing.Error(_invocationId, ex);
        }
        throw ex;
      }

      HttpOperationResponse<AppConfigModel> _result = new HttpOperationResponse<AppConfigModel>();
      _result.Request = _httpRequest;
      _result.Response = _httpResponse;
      // A new model is created even when the response is empty, so Body is never null on success:
      // an empty string skips parsing and leaves the model at its defaults.
      AppConfigModel _body = new AppConfigModel();
      JToken _responseDoc = null;
      if (!string.IsNullOrEmpty(_responseContent))
      {
        // JToken.Parse throws on text that is not valid JSON, so a 200 with a non-JSON body
        // surfaces as a Newtonsoft parse exception rather than an HttpOperationException.
        _responseDoc = JToken.Parse(_responseContent);
      }
      if (_responseDoc != null)
      {
        _body.DeserializeJson(_responseDoc);
      }
      _result.Body = _body;

      if (_shouldTrace)
      {
        ServiceClientTracing.Exit(_invocationId, _result);
      }
      return _result;
    }

    /// <summary>
    /// เรียกเพื่อรหัส Link ต่างๆ
    /// </summary>
    /// <param name='so'>
    /// String (เช่น รหัส LINK)
    /// </param>
    /// <param name='version'>
    /// String เป็น version ตอนนี้ = xx08.ff
    /// </param>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// Thrown when a required parameter is null
    /// </exception>
    public async Task<HttpOperationResponse<AppConfigModel>> PostWithOperationResponseAsync(string so, string version, CancellationToken cancellationToken = default(CancellationToken))
    {
      // Both path values are required, and null is rejected before any tracing or network work. An
      // empty string passes and leaves an empty segment, e.g. so "" and version "v" give
      // ".../EvriNia/AppConfig//v".
      if (so == null)
      {
        throw new ArgumentNullException("so");
      }
      if (version == null)
      {
        throw new ArgumentNullException("version");
      }
      bool _shouldTrace = ServiceClientTracing.IsEnabled;
      string _invocationId = null;
      if (_shouldTrace)
      {
        _invocationId = ServiceClientTracing.NextInvocationId.ToString();
        Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
        // Arguments are recorded for tracing only and do not influence the request.
        tracingParameters.Add("so", so);
        tracingParameters.Add("version", version);
        ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
      }

      string _baseUrl = Client.BaseUri.AbsoluteUri;
      if (_baseUrl[_baseUrl.Length - 1] == '/')
      {
        _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
      }
      // Each value is escaped as one path segment, so reserved characters cannot split it: so "a
      // b/c" and version "1.0" give ".../EvriNia/AppConfig/a%20b%2Fc/1.0".
      string _url = _baseUrl + "/EvriNia/AppConfig/" + Uri.EscapeDataString(so) + "/" + Uri.EscapeDataString(version);
      _url = _url.Replace(" ", "%20");

      HttpRequestMessage _httpRequest = new HttpRequestMessage();
      // The POST carries no content; both inputs travel only in the URL path.
      _httpRequest.Method = HttpMethod.Post;
      _httpRequest.RequestUri = new Uri(_url);
      if (Client.Credentials != null)
      {
        cancellationToken.ThrowIfCancellationRequested();
        await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
      }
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
      string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
      if (_statusCode != HttpStatusCode.OK)
      {
        HttpOperationException<object> ex = new HttpOperationException<object>();
        ex.Request = _httpRequest;
        ex.Response = _httpResponse;
        ex.Body = null;
        if (_shouldTrace)
        {
          ServiceClientTracing.Error(_invocationId, ex);
        }
        throw ex;
      }

      HttpOperationResponse<AppConfigModel> _result = new HttpOperationResponse<AppConfigModel>();
      _result.Request = _httpRequest;
      _result.Response = _httpResponse;
      // As with the GET, the result model is a fresh instance filled only from this response's
      // text.
      AppConfigModel _body = new AppConfigModel();
      JToken _responseDoc = null;
      if (!string.IsNullOrEmpty(_responseContent))
      {
        _responseDoc = JToken.Parse(_responseContent);
      }
      if (_responseDoc != null)
      {
        _body.DeserializeJson(_responseDoc);
      }
      _result.Body = _body;

      if (_shouldTrace)
      {
        ServiceClientTracing.Exit(_invocationId, _result);
      }
      return _result;
    }
  }
}
