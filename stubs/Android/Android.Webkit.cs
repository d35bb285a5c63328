// Stand-in for Mono.Android's Android.Webkit members that 004's web view bridge uses: a web view
// that keeps its client, settings, URL and the objects exposed to script, and loads nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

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
		public WebView(Context context) : base(context)
		{
		}

		public WebViewClient WebViewClient { get; private set; }

		public WebSettings Settings { get; } = new WebSettings();

		public string Url { get; private set; }

		public IDictionary<string, Java.Lang.Object> JavascriptInterfaces { get; } = new Dictionary<string, Java.Lang.Object>();

		public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

		public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => JavascriptInterfaces[interfaceName] = obj;

		public void RemoveJavascriptInterface(string name) => JavascriptInterfaces.Remove(name);

		public void LoadUrl(string url) => Url = url;
	}

	public class WebSettings : Java.Lang.Object
	{
		public bool JavaScriptEnabled { get; set; }
	}
}
