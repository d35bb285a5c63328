// Part of the stand-in server (stubs/Server) for the app's back-ends: the platform sign-in page at
// AppInfo.Api.PlatformLoginUrl (port 3003). PlatformLoginViewModel opens
// "{PlatformLoginUrl}/authorize?callback_uri=...&source_id=7&..." in PlatformLoginWebView. The page
// is a plain user name and password form; its POST checks the credentials against the seeded
// users, opens a session and produces the field data that UserService.LoginSuccessCallback reads:
// a JSON object {"clusterName":"local","token":...,"assetEmployeeId":...,"tokenMessage":...}.
// It is also the identity provider's page that single sign-on redirects to ("/authorize?sso=true",
// see Sessions): there the data is the session data LoginPage's SSO callback reads,
// "orgId;userId;token". The HTML answer shows the data in <pre id="fieldData">, and its script,
// which holds the data as a string (the stand-in web view runs script without a DOM), hands it to
// the web view's bridge (jsBridge.invokeTWLoadMobileSessionToken, the name JSBridge exports); a POST that accepts application/json gets the string itself as the body (401 when the
// credentials are wrong, with token null and the message in tokenMessage).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;

namespace Stubs.Server
{
    public static class SignInPage
    {
        public static void Map(IEndpointRouteBuilder page)
        {
            page.MapGet("/", (HttpContext http) => Form(http, null, 200));
            page.MapGet("/authorize", (HttpContext http) => Form(http, null, 200));
            // Typed, so it is not taken as a RequestDelegate that drops the answer.
            page.MapPost("/authorize", (Func<HttpContext, Task<IResult>>)SignIn);
        }

        static async Task<IResult> SignIn(HttpContext http)
        {
            var form = http.Request.HasFormContentType ? await http.Request.ReadFormAsync() : null;
            string user = form?["username"], password = form?["password"];
            int.TryParse(http.Request.Query["source_id"].FirstOrDefault(), out var sourceId);
            var sso = http.Request.Query["sso"].FirstOrDefault() == "true";
            var wantsJson = http.Request.Headers.Accept.Any(a => a != null && a.Contains("application/json"));

            var store = Store.Current;
            Dictionary<string, string> fields;
            lock (store.Lock)
            {
                var found = store.CheckCredentials(user, password);
                var session = found == null ? null : store.NewSession(found, sourceId, null);
                fields = new Dictionary<string, string>
                {
                    { "clusterName", "local" },
                    { "token", session?.Token },
                    { "assetEmployeeId", found?.Id.ToString() },
                    { "tokenMessage", found == null ? Sessions.WrongCredentials : null }
                };
            }
            var data = sso && fields["token"] != null ? $"{Store.OrgId};{fields["assetEmployeeId"]};{fields["token"]}" : JsonConvert.SerializeObject(fields);

            if (wantsJson) return Results.Text(data, "application/json", Encoding.UTF8, fields["token"] == null ? 401 : 200);
            if (fields["token"] == null) return Form(http, Sessions.WrongCredentials, 401);

            var html = "<!DOCTYPE html><html><head><title>Signed in</title></head><body>\n" +
                       "<p>Signed in.</p>\n" +
                       $"<pre id=\"fieldData\">{WebUtility.HtmlEncode(data)}</pre>\n" +
                       "<script>\n" +
                       $"var fieldData = {JsonConvert.SerializeObject(data, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml })};\n" +
                       "if (window.invokeTWLoadMobileSessionToken) { window.invokeTWLoadMobileSessionToken(fieldData); }\n" +
                       "else if (window.jsBridge && window.jsBridge.invokeTWLoadMobileSessionToken) { window.jsBridge.invokeTWLoadMobileSessionToken(fieldData); }\n" +
                       "</script>\n</body></html>\n";
            return Results.Content(html, "text/html", Encoding.UTF8, 200);
        }

        static IResult Form(HttpContext http, string message, int status)
        {
            var action = "/authorize" + http.Request.QueryString.Value;
            var html = "<!DOCTYPE html><html><head><title>Sign in</title></head><body>\n" +
                       "<h1>Sign in</h1>\n" +
                       (message == null ? "" : $"<p id=\"message\">{WebUtility.HtmlEncode(message)}</p>\n") +
                       $"<form method=\"post\" action=\"{WebUtility.HtmlEncode(action)}\">\n" +
                       "<label>User name <input name=\"username\" autocomplete=\"username\"></label><br>\n" +
                       "<label>Password <input name=\"password\" type=\"password\" autocomplete=\"current-password\"></label><br>\n" +
                       "<button type=\"submit\">Sign in</button>\n" +
                       "</form>\n</body></html>\n";
            return Results.Content(html, "text/html", Encoding.UTF8, status);
        }
    }
}
