// Stand-in for Mono.Android's Android.Webkit members that 004's web view bridge uses: a web view
// that keeps its client, settings and the objects exposed to script, loads its URL over HTTP on a
// thread of its own and shows the page's HTML (Html), lets the user submit the page's form, and,
// with script enabled, runs the page's <script> blocks (Jint, a JavaScript interpreter; there is no
// DOM). In them `window` is the global object and each object added with AddJavascriptInterface is
// a global of its name, whose [JavascriptInterface] methods are called by their [Export] names, on
// the script's thread as Android's bridge calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Java.Interop;

namespace Android.Webkit
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class JavascriptInterfaceAttribute : Attribute
	{
	}

	public class WebViewClient : Java.Lang.Object
	{
	}

	public class WebView : ViewGroup
	{
		static readonly HttpClient Http = new HttpClient();

		public WebView(Context context) : base(context)
		{
		}

		public WebViewClient WebViewClient { get; private set; }

		public WebSettings Settings { get; } = new WebSettings();

		public string Url { get; private set; }

		/// <summary>The HTML of the page shown; null until a page has loaded.</summary>
		public string Html { get; private set; }

		public IDictionary<string, Java.Lang.Object> JavascriptInterfaces { get; } = new Dictionary<string, Java.Lang.Object>();

		public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

		public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => JavascriptInterfaces[interfaceName] = obj;

		public void RemoveJavascriptInterface(string name) => JavascriptInterfaces.Remove(name);

		public void LoadUrl(string url)
		{
			Url = url;
			Task.Run(() => Show(url, Http.GetAsync(url)));
		}

		/// <summary>
		/// The user fills in the form of the page shown with these fields and submits it: they are
		/// posted to the form's action, and the answer is the page shown next, its scripts run.
		/// </summary>
		public Task SubmitForm(IDictionary<string, string> fields)
		{
			var action = Regex.Match(Html ?? "", "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value;
			var url = new Uri(new Uri(Url), WebUtility.HtmlDecode(action)).ToString();
			return Task.Run(() => Show(url, Http.PostAsync(url, new FormUrlEncodedContent(fields))));
		}

		async Task Show(string url, Task<HttpResponseMessage> request)
		{
			var answer = await request;
			var html = await answer.Content.ReadAsStringAsync();
			Url = url;
			Html = html;
			if (!Settings.JavaScriptEnabled)
				return;
			var engine = new Jint.Engine();
			engine.SetValue("window", engine.Global);
			foreach (var exposed in JavascriptInterfaces.ToList())
				engine.SetValue(exposed.Key, Exported(exposed.Value));
			foreach (Match script in Regex.Matches(html, "<script[^>]*>(.*?)</script>", RegexOptions.Singleline))
				engine.Execute(script.Groups[1].Value);
		}

		/// <summary>What script sees of an exposed object: its exported methods by their exported names.</summary>
		static Dictionary<string, object> Exported(Java.Lang.Object obj) => obj.GetType().GetMethods()
			.Where(m => m.IsDefined(typeof(JavascriptInterfaceAttribute)) && m.IsDefined(typeof(ExportAttribute)))
			.ToDictionary(m => m.GetCustomAttribute<ExportAttribute>().Name, m => (object)m.CreateDelegate(
				Expression.GetDelegateType(m.GetParameters().Select(p => p.ParameterType).Append(m.ReturnType).ToArray()), obj));
	}

	public class WebSettings : Java.Lang.Object
	{
		public bool JavaScriptEnabled { get; set; }
	}
}
