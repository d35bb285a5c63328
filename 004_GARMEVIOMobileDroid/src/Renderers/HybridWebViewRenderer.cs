/*
 * Android renderer that rewires the platform web view each time Xamarin.Forms hands it a different
 * element. It first withdraws the old element's bridge and cleans up that element. A HybridWebView
 * then gets script, a JavascriptWebViewClient and a JSBridge, both built on this renderer, before
 * its Uri loads.
 */
using Android.Content;
using GARMEVIO.Mobile.Core.Pages.Base;
using GARMEVIO.Mobile.Droid.Renderers;
using GARMEVIO.Mobile.Droid.Renderers.HybridWebViewHelpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(HybridWebView), typeof(HybridWebViewRenderer))]
namespace GARMEVIO.Mobile.Droid.Renderers
{
    /// <summary>
    /// Loads the HybridWebView's Uri with script enabled and the JSBridge exposed to the page, so
    /// the page's call reaches HybridWebView.InvokeAction.
    /// </summary>
    public class HybridWebViewRenderer : WebViewRenderer
    {
        public HybridWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                Control.RemoveJavascriptInterface("jsBridge");
                (e.OldElement as HybridWebView)?.Cleanup();
            }

            if (e.NewElement is HybridWebView webView)
            {
                Control.Settings.JavaScriptEnabled = true;
                Control.SetWebViewClient(new JavascriptWebViewClient(this));
                Control.AddJavascriptInterface(new JSBridge(this), "jsBridge");
                // Loading comes after AddJavascriptInterface because Android exposes an added
                // object only to pages loaded after it is added.
                Control.LoadUrl(webView.Uri);
            }
        }
    }
}
