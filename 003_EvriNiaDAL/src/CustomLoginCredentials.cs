using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL
{
	/// <summary>
	/// Request hook that Microsoft.Rest calls on each operation when this object is set as the
	/// client's Credentials. It adds fixed headers before the request is sent.
	/// </summary>
	public class CustomLoginCredentials : ServiceClientCredentials
	{
		/// <summary>
		/// Apply the credentials to the HTTP request.
		/// </summary>
		/// <param name="request">The HTTP request.</param>
		/// <param name="cancellationToken">A <see cref="CancellationToken"/> for controlling HTTP request cancellation.</param>
		/// <exception cref="ArgumentNullException">
		/// Thrown when request is null.
		/// </exception>
		public override async Task ProcessHttpRequestAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			// Check this first, because the header calls below would throw NullReferenceException
			// on a null request.
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}
			// Add subscription key to HTTP header	
			request.Headers.Add("Ocp-Apim-Trace", "true");
			// Headers.Add throws if a header with the same name is already present. Each request
			// message should pass through this hook only once.
			request.Headers.Add("Ocp-Apim-Subscription-Key", "YOUR_SUBSCRIPTION_KEY");
			request.Headers.Add("Cache-Control", "no-cache");

			// The base call comes after the headers are added, so they are in place before the
			// request continues.
			await base.ProcessHttpRequestAsync(request, cancellationToken);

		}
	}
}
