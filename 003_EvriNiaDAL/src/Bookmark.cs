/*
 * Reads and writes a bookmark value through the service's Bookmark route, addressing it by a
 * string key and two integers carried as URL path segments. The GET variant sends three segments
 * and the POST adds a fourth carrying the bookmark number; neither sends a request body. Both use
 * the client passed to the constructor and run the same sequence of tracing, credential
 * processing, sending, a 200-only status check and JSON parsing into a new BookmarkModel. They
 * return that model wrapped with the raw request and response, and the extension methods in this
 * document keep only Body.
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
  /// Bookmark operations.
  /// </summary>
  internal class Bookmark : IServiceOperations<TelecomVASAPI>, IBookmark
  {
    /// <summary>
    /// Shared client whose BaseUri, Credentials and HttpClient both operations read on every call.
    /// </summary>
    private TelecomVASAPI _client;

    /// <summary>
    /// Initializes a new instance of the Bookmark class.
    /// </summary>
    /// <param name='client'>
    /// Reference to the service client.
    /// </param>
    internal Bookmark(TelecomVASAPI client)
    {
      _client = client;
    }

    /// <summary>
    /// Gets a reference to the TelecomVASAPI
    /// </summary>
    public TelecomVASAPI Client => _client;

    /// <summary>
    /// ดึงเฉพาะ bookmarks มาใช้
    /// </summary>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// Thrown when a required parameter is null
    /// </exception>
    public async Task<HttpOperationResponse<BookmarkModel>> GetWithOperationResponseAsync(string aid, int id, int profileid, CancellationToken cancellationToken = default(CancellationToken))
    {
      // Only aid can be null; id and profileid are value types, so any int, including zero or a
      // negative number, reaches the URL as its ToString() text.
      if (aid == null)
      {
        throw new ArgumentNullException("aid");
      }
      bool _shouldTrace = ServiceClientTracing.IsEnabled;
      string _invocationId = null;
      if (_shouldTrace)
      {
        // Tracing records all three inputs under their parameter names before the request is
        // built.
        _invocationId = ServiceClientTracing.NextInvocationId.ToString();
        Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
        tracingParameters.Add("aid", aid);
        tracingParameters.Add("id", id);
        tracingParameters.Add("profileid", profileid);
        ServiceClientTracing.Enter(_invocationId, this, "GetAsync", tracingParameters);
      }

      string _baseUrl = Client.BaseUri.AbsoluteUri;
      // One trailing slash is trimmed, so joining the base and the route leaves a single '/'
      // between them.
      if (_baseUrl[_baseUrl.Length - 1] == '/')
      {
        _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
      }
      // Segment order is fixed as aid, id, profileid: aid "ab c", id 7 and profileid 0 produce
      // ".../EvriNia/Bookmark/ab%20c/7/0". Both integers are int, so a swapped argument still
      // compiles and builds a valid-looking URL.
      string _url = _baseUrl + "/EvriNia/Bookmark/" + Uri.EscapeDataString(aid)
        + "/" + Uri.EscapeDataString(id.ToString())
        + "/" + Uri.EscapeDataString(profileid.ToString());
      _url = _url.Replace(" ", "%20");

      HttpRequestMessage _httpRequest = new HttpRequestMessage();
      _httpRequest.Method = HttpMethod.Get;
      _httpRequest.RequestUri = new Uri(_url);
      // Credential processing happens before the SendRequest trace, so the traced request already
      // includes whatever the credentials added.
      if (Client.Credentials != null)
      {
        cancellationToken.ThrowIfCancellationRequested();
        await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
      }
      if (_shouldTrace)
      {
        ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
      }
      // Cancellation is checked before sending and again after the response arrives, so a token
      // cancelled mid-flight can discard a response that was already received.
      cancellationToken.ThrowIfCancellationRequested();
      HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
      if (_shouldTrace)
      {
        ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
      }
      HttpStatusCode _statusCode = _httpResponse.StatusCode;
      cancellationToken.ThrowIfCancellationRequested();
      string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
      // Any status except 200 throws; the text read just above is not copied into ex.Body, which
      // stays null.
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

      HttpOperationResponse<BookmarkModel> _result = new HttpOperationResponse<BookmarkModel>();
      _result.Request = _httpRequest;
      _result.Response = _httpResponse;
      // Body is a fresh BookmarkModel even for an empty response, so a successful call never
      // yields a null Body.
      BookmarkModel _body = new BookmarkModel();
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

    /// <summary>
    /// ดึงเฉพาะ bookmarks มาใช้
    /// </summary>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// Thrown when a required parameter is null
    /// </exception>
    public async Task<HttpOperationResponse<BookmarkModel>> PostWithOperationResponseAsync(string aid, int id, int profileid, int bookmark, CancellationToken cancellationToken = default(CancellationToken))
    {
      // Same null rule as the GET: aid is required, while the three integers always have a value.
      if (aid == null)
      {
        throw new ArgumentNullException("aid");
      }
      bool _shouldTrace = ServiceClientTracing.IsEnabled;
      string _invocationId = null;
      if (_shouldTrace)
      {
        _invocationId = ServiceClientTracing.NextInvocationId.ToString();
        Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
        tracingParameters.Add("aid", aid);
        tracingParameters.Add("id", id);
        tracingParameters.Add("profileid", profileid);
        // bookmark is the only input this method adds to the GET's, and it is traced like the
        // others.
        tracingParameters.Add("bookmark", bookmark);
        ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
      }

      string _baseUrl = Client.BaseUri.AbsoluteUri;
      if (_baseUrl[_baseUrl.Length - 1] == '/')
      {
        _baseUrl = _baseUrl.Substring(0, _baseUrl.Length - 1);
      }
      // The bookmark value becomes a fourth path segment: aid "u1", id 3, profileid 2 and bookmark
      // 15 give ".../EvriNia/Bookmark/u1/3/2/15". Apart from the HTTP method and this segment, the
      // request matches the GET's.
      string _url = _baseUrl + "/EvriNia/Bookmark/" + Uri.EscapeDataString(aid)
        + "/" + Uri.EscapeDataString(id.ToString())
        + "/" + Uri.EscapeDataString(profileid.ToString())
        + "/" + Uri.EscapeDataString(bookmark.ToString());
      _url = _url.Replace(" ", "%20");

      HttpRequestMessage _httpRequest = new HttpRequestMessage();
      // POST with no content; all data is in the path.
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

      HttpOperationResponse<BookmarkModel> _result = new HttpOperationResponse<BookmarkModel>();
      _result.Request = _httpRequest;
      _result.Response = _httpResponse;
      BookmarkModel _body = new BookmarkModel();
      JToken _responseDoc = null;
      // An empty 200 response skips parsing and leaves the model at its defaults, while non-JSON
      // text makes JToken.Parse throw.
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
