using Android.Content;
using GARMEVIO.Mobile.Droid.Renderers;
using GARMEVIO.Mobile.Droid.Renderers.HybridWebViewHelpers;
using Quararel.Xamarin.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(PlatformLoginWebView), typeof(PlatformLoginWebViewRenderer))]
namespace GARMEVIO.Mobile.Droid.Renderers
{
    /// <summary>
    /// Shows the PlatformLoginWebView's source with script enabled and the JSBridge exposed to the
    /// page, so the sign-in page's call reaches PlatformLoginWebView.InvokeLoginSuccess.
    /// </summary>
    public class PlatformLoginWebViewRenderer : WebViewRenderer
    {
        public PlatformLoginWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                Control.RemoveJavascriptInterface("jsBridge");
            }

            if (e.NewElement is PlatformLoginWebView)
            {
                Control.Settings.JavaScriptEnabled = true;
                Control.AddJavascriptInterface(new JSBridge(this), "jsBridge");
            }
        }
    }
}
