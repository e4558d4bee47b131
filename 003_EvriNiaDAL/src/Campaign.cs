/*
 * Submits a CampaignRequest to the service's SubscriptionOnCampaign route as a JSON POST body and
 * returns the reply parsed into a BaseModel. The single operation uses the client given to the
 * constructor and lets its credentials handle the request. It then serializes the request object,
 * sends it, accepts only HTTP 200 and fills a new model from the response text.
 */
namespace EvriNia.DAL
{
  using System;
  using System.Collections.Generic;
  using System.Net;
  using System.Net.Http;
  using System.Net.Http.Headers;
  using System.Text;
  using System.Threading;
  using System.Threading.Tasks;
  using Microsoft.Rest;
  using Models;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;

  /// <summary>
  /// Campaign operations.
  /// </summary>
  internal class Campaign : IServiceOperations<TelecomVASAPI>, ICampaign
  {
    /// <summary>
    /// Client that the operation uses for its base address, credentials and HTTP transport.
    /// </summary>
    private TelecomVASAPI _client;

    /// <summary>
    /// Initializes a new instance of the Campaign class.
    /// </summary>
    /// <param name='client'>
    /// Reference to the service client.
    /// </param>
    internal Campaign(TelecomVASAPI client)
    {
      _client = client;
    }

    /// <summary>
    /// Gets a reference to the TelecomVASAPI
    /// </summary>
    public TelecomVASAPI Client => _client;

    /// <summary>
    /// API ใช้รับค่าจาก Campaign Management
    /// </summary>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// Thrown when a required parameter is null
    /// </exception>
    public async Task<HttpOperationResponse<BaseModel>> PostWithOperationResponseAsync(CampaignRequest campaignRequest, CancellationToken cancellationToken = default(CancellationToken))
    {
      // A null request is rejected before tracing starts; its contents are not validated here,
      // only serialized.
      if (campaignRequest == null)
      {
        throw new ArgumentNullException("campaignRequest");
      }
      bool _shouldTrace = ServiceClientTracing.IsEnabled;
      string _invocationId = null;
      if (_shouldTrace)
      {
        _invocationId = ServiceClientTracing.NextInvocationId.ToString();
        Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
        tracingParameters.Add("campaignRequest", campaignRequest);
        ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
      }

      string _baseUrl = Client.BaseUri.AbsoluteUri;
      if (_baseUrl[_baseUrl.Length - 1] == '/')
      {
        _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
      }
      // Fixed route with no path parameters, so all data travels in the body.
      string _url = _baseUrl + "/EvriNia/SubscriptionOnCampaign";
      _url = _url.Replace(" ", "%20");

      HttpRequestMessage _httpRequest = new HttpRequestMessage();
      _httpRequest.Method = HttpMethod.Post;
      _httpRequest.RequestUri = new Uri(_url);
      if (Client.Credentials != null)
      {
        cancellationToken.ThrowIfCancellationRequested();
        await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
      }

      // Credentials are applied above, before the body is attached, so they see the request
      // without content. SerializeJson is called with null, and its result is written out as
      // indented JSON text.
      string _requestContent = campaignRequest.SerializeJson(null).ToString(Formatting.Indented);
      _httpRequest.Content = new StringContent(_requestContent, Encoding.UTF8);
      // StringContent would otherwise label the body text/plain; replacing the header with a bare
      // application/json also drops the charset parameter that StringContent set from UTF8.
      _httpRequest.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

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
      // Only 200 is success; other codes throw with the request and response attached and Body
      // left null.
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

      HttpOperationResponse<BaseModel> _result = new HttpOperationResponse<BaseModel>();
      _result.Request = _httpRequest;
      _result.Response = _httpResponse;
      // An empty reply still yields a non-null BaseModel at its defaults.
      BaseModel _body = new BaseModel();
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
