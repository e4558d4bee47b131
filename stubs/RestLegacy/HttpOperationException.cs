// Stand-in for Microsoft.Rest 1.x HttpOperationException<T> (gone from Microsoft.Rest.ClientRuntime 2.x):
// the exception the generated operations throw for a status other than the expected one.
using System;
using System.Net.Http;

namespace Microsoft.Rest
{
    public class HttpOperationException<T> : Exception
    {
        public HttpRequestMessage Request { get; set; }

        public HttpResponseMessage Response { get; set; }

        public T Body { get; set; }

        public override string Message
        {
            get { return Response == null ? base.Message : "Operation returned an invalid status code '" + Response.StatusCode + "'"; }
        }
    }
}
