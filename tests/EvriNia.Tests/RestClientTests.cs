/*
 * Checks the REST client's own handling of status codes, bodies and URLs without any server. Each
 * test gives TelecomVASAPI a handler that answers every request with one fixed status and body and
 * records each requested URI. The record lets the tests read the exact path and query the client
 * built, and an empty record proves that no request went out.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using EvriNia.DAL;
using Microsoft.Rest;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// The REST client's own rules, with the replies given through the handler constructor of TelecomVASAPI.
    /// </summary>
    public class RestClientTests
    {
        /// <summary>
        /// Ends the handler chain: SendAsync never calls an inner handler, so no request goes past
        /// it.
        /// </summary>
        private sealed class Reply : DelegatingHandler
        {
            private readonly HttpStatusCode status;
            private readonly string body;
            public readonly List<Uri> Seen = new List<Uri>();

            public Reply(HttpStatusCode status, string body)
            {
                this.status = status;
                this.body = body;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Seen.Add(request.RequestUri);
                return Task.FromResult(new HttpResponseMessage(status) { Content = new StringContent(body) });
            }
        }

        /// <summary>
        /// Created is a success status in HTTP, yet the test expects a throw for it too, as for
        /// NotFound. It also expects Body to stay null even though the reply is valid JSON.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.NotFound)]
        [InlineData(HttpStatusCode.Created)]
        public async Task AReplyOtherThan200ThrowsWithTheResponseAttached(HttpStatusCode status)
        {
            var client = new TelecomVASAPI(new Reply(status, "{\"resultcode\":\"OK\"}"));

            var ex = await Assert.ThrowsAsync<HttpOperationException<object>>(() => client.Account.PostAsync("42"));

            Assert.Equal(status, ex.Response.StatusCode);
            Assert.EndsWith("/API/EvriNia/Account/42", ex.Request.RequestUri.AbsolutePath);
            Assert.Null(ex.Body);
        }

        [Fact]
        public async Task AnEmptyBodyGivesAnEmptyModelAndAJsonBodyFillsIt()
        {
            var empty = await new TelecomVASAPI(new Reply(HttpStatusCode.OK, "")).Account.PostAsync("42");
            Assert.NotNull(empty);
            Assert.Null(empty.Resultcode);
            Assert.Empty(empty.Profiles);

            var full = await new TelecomVASAPI(new Reply(HttpStatusCode.OK,
                "{\"resultcode\":\"OK\",\"haspin\":true,\"serviceStatus\":\"ACTIVE\",\"profiles\":[{\"id\":3,\"name\":\"Anna\"}]}")).Account.PostAsync("42");
            Assert.Equal("OK", full.Resultcode);
            Assert.True(full.Haspin);
            Assert.Equal("ACTIVE", full.ServiceStatus);
            Assert.Equal("Anna", Assert.Single(full.Profiles).Name);
        }

        [Fact]
        public async Task PathSegmentsAreEscapedAndNullOptionalParametersLeftOut()
        {
            var reply = new Reply(HttpStatusCode.OK, "{}");
            var client = new TelecomVASAPI(reply);

            await client.Profile.PostAsync("a/b", "Anna Maria", agegroup: "4-6", dailyplaytime: 2, games: true);
            // Two of the five arguments are null, and the expected query holds only abr and
            // isFullContent, so nulls must be dropped rather than sent empty. On the first call
            // the slash becomes %2F, which keeps "a/b" one segment, and the space becomes %20.
            await client.SuggestedContent.GetAsync(7, null, "DASH", null, true);
            await client.Catalogue.GetAsync(9, isFeedRequired: true, videoFormat: "DASH");

            Assert.Equal("/API/EvriNia/Profile/a%2Fb/Anna%20Maria", reply.Seen[0].AbsolutePath);
            Assert.Equal("?agegroup=4-6&dailyplaytime=2&games=true", reply.Seen[0].Query);
            Assert.Equal("?abr=DASH&isFullContent=true", reply.Seen[1].Query);
            Assert.Equal("/API/EvriNia/Catalogue/9?abr=DASH&isFullContent=true", reply.Seen[2].PathAndQuery);
        }

        [Fact]
        public async Task ANullRequiredSegmentThrowsBeforeAnyRequest()
        {
            var reply = new Reply(HttpStatusCode.OK, "{}");

            // The first argument of OTP.GetAsync is a path segment; null must throw before the
            // handler is reached, which the empty Seen list proves.
            await Assert.ThrowsAsync<ArgumentNullException>(() => new TelecomVASAPI(reply).OTP.GetAsync(null, "1234"));

            Assert.Empty(reply.Seen);
        }
    }
}
