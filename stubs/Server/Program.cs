// Part of the stand-in server (stubs/Server) for the app's two back-ends: the mobile REST API that
// BaseService calls and the core RPC API that ApiClientBase calls, both at the "local" cluster's
// port 3007, and the platform sign-in page at port 3003 (AppInfo.MapUrl,
// MapClusterNameToMobileApiUrl("local") and Api.PlatformLoginUrl). `dotnet run --project stubs/Server`
// serves where GARMEVIO_DEV_URL points the app; tests call StubServer.Start in their own process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GARMEVIO.CoreApi.Client;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Stubs.Server;

var devUrl = Environment.GetEnvironmentVariable("GARMEVIO_DEV_URL");
var server = StubServer.Start(string.IsNullOrWhiteSpace(devUrl) ? "http://127.0.0.1" : devUrl);
Console.WriteLine("Stand-in server: " + string.Join(", ", server.Urls) + " (Ctrl+C stops it)");
server.WaitForShutdown();

namespace Stubs.Server
{
    public static class StubServer
    {
        public const int ApiPort = 3007;
        public const int SignInPort = 3003;

        /// <summary>
        /// Seeds a fresh Store.Current and starts serving at baseUrl (e.g. http://127.0.0.1) on the
        /// API port and the sign-in port. Stop it with StopAsync or DisposeAsync.
        /// </summary>
        public static WebApplication Start(string baseUrl = "http://127.0.0.1")
        {
            baseUrl = baseUrl.TrimEnd('/');
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = Array.Empty<string>() });
            builder.Logging.ClearProviders();
            builder.Logging.AddSimpleConsole().SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            app.Urls.Add($"{baseUrl}:{ApiPort}");
            app.Urls.Add($"{baseUrl}:{SignInPort}");

            Store.Current = Store.Seed();

            var api = app.MapGroup("").RequireHost($"*:{ApiPort}");
            Sessions.Map(api);
            Lookups.Map(api);
            Rpc.Map(api);
            ServiceRequests.Map(api);
            Catalog.Map(api);
            Tracking.Map(api);
            Items.Map(api);
            Transfers.Map(api);
            Picks.Map(api);
            Requisitions.Map(api);
            Returns.Map(api);
            Settings.Map(api);
            Counts.Map(api);
            Receiving.Map(api);
            SignInPage.Map(app.MapGroup("").RequireHost($"*:{SignInPort}"));

            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        // ---- answers ----

        public static IResult Json(object value, int status = 200) =>
            Results.Text(JsonConvert.SerializeObject(value), "application/json", Encoding.UTF8, status);

        /// <summary>An error as BaseService reads it: HttpErrorModel JSON with a failure status.</summary>
        public static IResult Error(int status, string message, bool found = false) =>
            Json(new { Message = message, StatusCode = status, Found = found }, status);

        public static IResult Unauthorised() => Error(401, "Your session has expired or is not valid. Please sign in again.");

        public static IResult NotFound(string what) => Error(404, what + " was not found.");

        // ---- route registration ----

        /// <summary>
        /// Maps a mobile REST route. The raw token in Authorization must name a live session
        /// (answered 401 otherwise) unless anonymous. The handler runs under Store.Lock and returns
        /// an IResult or a value answered as JSON.
        /// </summary>
        public static void MapRest(IEndpointRouteBuilder api, string verb, string pattern, Func<Call, object> handler, bool anonymous = false)
        {
            api.MapMethods(pattern, new[] { verb }, async (HttpContext http) =>
            {
                var call = await Call.Read(http);
                var store = call.Store;
                lock (store.Lock)
                {
                    call.Session = store.SessionOf(http.Request.Headers.Authorization.FirstOrDefault());
                    if (call.Session == null && !anonymous) return Unauthorised();
                    try
                    {
                        var result = handler(call);
                        return result as IResult ?? Json(result);
                    }
                    catch (Exception ex)
                    {
                        return Error(500, ex.Message);
                    }
                }
            });
        }

        /// <summary>
        /// Maps a core RPC method: POST /{service}/{method} with a JSON object of argument name to
        /// the argument's own JSON, answered in ResponseObject. The token comes as
        /// "Authorization: Basic {token}". Methods whose client sends no token are mapped
        /// anonymous; a token that is sent must still be live. A failure is answered 500 with the
        /// exception in the ResponseObject, which the client throws (InvalidSessionException for a
        /// dead token).
        /// </summary>
        public static void MapRpc(IEndpointRouteBuilder api, string service, string method, Func<Call, object> handler, bool anonymous = false)
        {
            api.MapPost($"/{service}/{method}", async (HttpContext http) =>
            {
                var call = await Call.Read(http);
                var store = call.Store;
                lock (store.Lock)
                {
                    var header = http.Request.Headers.Authorization.FirstOrDefault();
                    var token = header != null && header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase) ? header.Substring(6) : header;
                    call.Session = store.SessionOf(token);
                    if (call.Session == null && (header != null || !anonymous))
                        return RpcFailure("InvalidSessionException", "The session is not valid. Please sign in again.");
                    try
                    {
                        call.Args = string.IsNullOrWhiteSpace(call.BodyText)
                            ? new Dictionary<string, string>()
                            : JsonConvert.DeserializeObject<Dictionary<string, string>>(call.BodyText);
                        var result = handler(call);
                        return Json(new ResponseObject<object> { Success = true, Body = result });
                    }
                    catch (Exception ex)
                    {
                        return RpcFailure(ex.GetType().Name, ex.Message);
                    }
                }
            });
        }

        static IResult RpcFailure(string type, string message) =>
            Json(new ResponseObject<object> { Success = false, ExceptionTypeName = type, ExceptionMessage = message }, 500);
    }

    /// <summary>One request as a handler sees it.</summary>
    public class Call
    {
        public HttpContext Http { get; private set; }
        public Store Store { get; private set; }
        public Session Session { get; set; }
        public User User => Store.UserOf(Session);
        public string BodyText { get; private set; }
        /// <summary>RPC arguments: name to the argument's JSON.</summary>
        public Dictionary<string, string> Args { get; set; }

        public static async Task<Call> Read(HttpContext http)
        {
            // Buffered, so a multipart body can still be read as a form after its text is taken.
            http.Request.EnableBuffering();
            using var reader = new StreamReader(http.Request.Body, Encoding.UTF8, leaveOpen: true);
            var text = await reader.ReadToEndAsync();
            http.Request.Body.Position = 0;
            return new Call { Http = http, Store = Store.Current, BodyText = text };
        }

        /// <summary>The JSON body; a missing body gives default(T).</summary>
        public T Body<T>() => string.IsNullOrWhiteSpace(BodyText) ? default : JsonConvert.DeserializeObject<T>(BodyText);

        /// <summary>An RPC argument; a missing one gives default(T).</summary>
        public T Arg<T>(string name) =>
            Args != null && Args.TryGetValue(name, out var json) && json != null ? JsonConvert.DeserializeObject<T>(json) : default;

        public string Route(string name) => Http.GetRouteValue(name)?.ToString();

        /// <summary>The address the request came to (scheme, host and port), for the links answered.</summary>
        public string Address => $"{Http.Request.Scheme}://{Http.Request.Host}";

        /// <summary>A query value (names match case-insensitively); empty counts as absent.</summary>
        public string Query(string name)
        {
            var value = Http.Request.Query[name].FirstOrDefault();
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public int QueryInt(string name, int fallback) => int.TryParse(Query(name), out var v) ? v : fallback;

        public bool? QueryBool(string name) => bool.TryParse(Query(name), out var v) ? v : (bool?)null;

        public Guid? QueryGuid(string name) => Guid.TryParse(Query(name), out var v) ? v : (Guid?)null;

        public static bool Matches(string search, params string[] fields) =>
            string.IsNullOrWhiteSpace(search)
            || fields.Any(f => f != null && f.IndexOf(search.Trim(), StringComparison.OrdinalIgnoreCase) >= 0);
    }
}
