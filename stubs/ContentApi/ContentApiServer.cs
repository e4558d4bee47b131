// Stand-in for the content API server: the host (an ASP.NET Core minimal API) and its routes, at
// the paths, verbs and query names the app's REST client (003_EvriNiaDAL) builds under /API.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ContentApi
{
    public static class ContentApiServer
    {
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>
        /// The server with its routes and a fresh state; it listens where "--urls" says.
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var folder = Path.GetDirectoryName(typeof(ContentApiServer).Assembly.Location);
            var state = new ContentState(Seed.Load(Path.Combine(folder, "seed.json")));
            builder.Services.AddSingleton(state);
            var app = builder.Build();
            Map(app, state);
            return app;
        }

        /// <summary>
        /// Starts a quiet server in this process; the default URL lets the system pick a free port.
        /// </summary>
        public static WebApplication Start(string url = "http://127.0.0.1:0")
        {
            var app = Create(new[] { "--urls", url, "--Logging:LogLevel:Microsoft.Hosting.Lifetime", "Warning" });
            app.Start();
            return app;
        }

        /// <summary>
        /// The address a started server listens on, e.g. "http://127.0.0.1:41234".
        /// </summary>
        public static string Address(WebApplication app)
            => app.Urls.First();

        /// <summary>
        /// The run's state, for a test's own in-process calls (e.g. MarkPaid).
        /// </summary>
        public static ContentState State(WebApplication app)
            => app.Services.GetRequiredService<ContentState>();

        static void Map(WebApplication app, ContentState state)
        {
            var api = app.MapGroup("/API/EvriNia");

            api.MapPost("/TMP/OTP/{msisdn}", (string msisdn) => J(state.SendOtp(msisdn)));
            api.MapGet("/TMP/OTP/{msisdn}/{otp}", (string msisdn, string otp) => J(state.CheckOtp(msisdn, otp)));
            // This machine is on no operator network, so the line is never recognised and the
            // user identifies by number and SMS code.
            app.MapPost("/api/ipAuthentication", (string code, bool? tim, string itunesID) => NotRecognised());
            api.MapPost("/TMP/IpAuthentication", (bool? tim, string itunesID) => NotRecognised());

            api.MapPost("/Account/{aid}", (string aid) => J(state.GetAccount(aid)));
            api.MapGet("/Account/{aid}", (string aid) => J(state.GetAccount(aid)));
            api.MapPost("/AcceptTermsCondition/{mid}", (string mid) => J(state.AcceptTerms(mid)));
            api.MapPut("/PIN/{aid}/{pin}", (string aid, string pin) => J(state.SetPin(aid, pin)));
            api.MapGet("/PIN/{aid}", (string aid) => J(state.SendPin(aid)));
            api.MapPost("/PINVerification/{aid}/{pin}", (string aid, string pin) => J(state.VerifyPin(aid, pin)));

            api.MapPost("/Profile/{aid}/{name}", (string aid, [AsParameters] ProfileQuery q) => J(state.AddProfile(aid, q)));
            api.MapPut("/Profile/{aid}/{id:int}", (string aid, int id, [AsParameters] ProfileQuery q) => J(state.ChangeProfile(aid, id, q)));
            api.MapDelete("/Profile/{aid}/{id:int}", (string aid, int id) => J(state.RemoveProfile(aid, id)));
            api.MapGet("/Profile/{aid}/{id:int}", (string aid, int id) => J(state.GetProfile(aid, id)));
            api.MapPost("/GetProfile/{aid}/{id:int}", (string aid, int id) => J(state.GetProfile(aid, id)));

            api.MapPost("/AppConfig/{so}/{version}", (string so, string version, HttpRequest r) => J(state.AppConfig(so, version, Base(r))));
            api.MapGet("/AppConfig", (HttpRequest r) => J(state.AppConfig(null, null, Base(r))));
            api.MapPost("/AppConfig/PageLabels", () => J(state.Labels()));

            api.MapPost("/TMP/Purchase/{aid}", (string aid, string iDSubscription) => J(state.Purchase(aid, iDSubscription)));
            api.MapDelete("/TMP/Purchase/{aid}", (string aid) => J(state.EndSubscription(aid)));
            api.MapPost("/SubscriptionOnCampaign", (JsonObject request) => J(state.Campaign(request)));
            // An App Store receipt cannot be checked here, so no store subscription is ever active.
            api.MapPost("/VerifyiOSSubscription", (string msisdn, string appleSubscriptionID) => J(ContentState.Ok("Nessun abbonamento App Store attivo",
                ("appleStoreStatus", new JsonObject { ["subscriptionStatus"] = "INACTIVE", ["subscriptionId"] = appleSubscriptionID ?? msisdn }))));

            api.MapGet("/Category/{id:int}", (int id, int? profileid, string abr, string aid, bool? isFullContent, HttpRequest r) =>
                J(state.Category(id, profileid, abr, aid, Base(r))));
            api.MapGet("/Catalogue/{id:int}", (int id, int? profileid, string abr, bool? includerecommended, int? take, int? skip, string aid, bool? isFullContent, HttpRequest r) =>
                J(state.Catalogue(id, profileid, abr, includerecommended, take, skip, aid, Base(r))));
            api.MapGet("/SuggestedContent/{id:int}", (int id, int? profileid, string abr, string aid, bool? isFullContent, HttpRequest r) =>
                J(state.Suggested(id, profileid, abr, aid, Base(r))));
            api.MapGet("/HomePage", (int? profileid, int? take, int? skip, string abr, string aid, HttpRequest r) =>
                J(state.HomePage(profileid, take, skip, abr, aid, Base(r))));
            api.MapGet("/Filter", () => J(state.Filter()));
            api.MapGet("/Search/{aid}/{q}/{profileid:int}", (string aid, string q, int profileid, string a, string c, int? s, string o, int? take, int? skip, string abr, bool? isFullContent, HttpRequest r) =>
                J(state.Search(aid, q, profileid, a, c, s, o, take, skip, abr, Base(r))));
            api.MapGet("/SearchAutocomplete/{aid}/{profileid:int}", (string aid, int profileid, string searchedWord, int? sizeResult) =>
                J(state.Autocomplete(aid, searchedWord, sizeResult)));

            api.MapGet("/Bookmark/{aid}/{id:int}/{profileid:int}", (string aid, int id, int profileid) => J(state.GetBookmark(aid, id, profileid)));
            api.MapPost("/Bookmark/{aid}/{id:int}/{profileid:int}/{bookmark:int}", (string aid, int id, int profileid, int bookmark) =>
                J(state.SetBookmark(aid, id, profileid, bookmark)));
            api.MapPost("/Rating/{aid}/{id:int}/{profileid:int}/{rating:int}", (string aid, int id, int profileid, int rating) =>
                J(state.Rate(aid, id, profileid, rating)));
            api.MapPost("/UsageTracking/{aid}/{id:int}/{profileid:int}/{duration:int}", (string aid, int id, int profileid, int duration) =>
                J(state.Track(aid, id, profileid, duration)));
            api.MapGet("/UserHistory/{aid}/{profileid:int}", (string aid, int profileid, int? take, int? skip, string abr, HttpRequest r) =>
                J(state.History(aid, profileid, take, skip, abr, Base(r))));
            api.MapGet("/Report/{aid}/{profileid:int}/{startDate}/{endDate}", (string aid, int profileid, string startDate, string endDate) =>
                J(state.Report(aid, profileid, startDate, endDate)));

            // The terms, privacy, launcher, update and game pages the app config points at.
            app.MapGet("/pages/{name}", (string name) => state.Seed.Pages[name] is JsonObject page
                ? Results.Content("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Html(page["title"]) + "</title></head><body><h1>"
                    + Html(page["title"]) + "</h1><p>" + Html(page["text"]) + "</p></body></html>", "text/html; charset=utf-8")
                : Results.NotFound());
        }

        static IResult NotRecognised()
            => J(ContentState.Ko("Linea non riconosciuta: identificati con il tuo numero di cellulare", "KO_NOT_TIM_MOBILE"));

        static IResult J(JsonObject answer)
            => Results.Content(answer.ToJsonString(Json), "application/json; charset=utf-8");

        static string Base(HttpRequest r)
            => r.Scheme + "://" + r.Host;

        static string Html(JsonNode text)
            => WebUtility.HtmlEncode((string)text);
    }
}
