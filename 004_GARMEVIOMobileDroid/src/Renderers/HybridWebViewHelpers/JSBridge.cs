/*
 * Exposes one method to the page's JavaScript under the exported name and passes its string
 * argument to the Forms element of the renderer that created the bridge.
 */
using Android.Webkit;
using Java.Interop;
using System;
using GARMEVIO.Mobile.Core.Pages.Base;
using Quararel.Xamarin.Controls;
using Xamarin.Forms.Platform.Android;

namespace GARMEVIO.Mobile.Droid.Renderers.HybridWebViewHelpers
{
    using Java.Lang;
    /**
  * This bridge is used to connect the javascript in the web view to C# in
  * our Xamarin.Forms app.
  */
    public class JSBridge : Java.Lang.Object
    {
        /// <summary>
        /// Held weakly so the bridge does not keep the renderer alive; calls after the renderer is
        /// collected do nothing.
        /// </summary>
        private readonly WeakReference<WebViewRenderer> hybridWebViewRenderer;

        public JSBridge(WebViewRenderer hybridRenderer)
        {
            hybridWebViewRenderer = new WeakReference<WebViewRenderer>(hybridRenderer);

        }

        [JavascriptInterface]
        [Export("invokeTWLoadMobileSessionToken")]
        public async void InvokeAction(string data)
        {
            WebViewRenderer hybridRenderer;

            if (hybridWebViewRenderer != null && hybridWebViewRenderer.TryGetTarget(out hybridRenderer))
            {
                // WebView interface calls arrive off the UI thread, so the work is marshalled to
                // the main thread. HybridWebView elements get InvokeAction; any other element is
                // treated as PlatformLoginWebView.
                await Xamarin.Forms.Device.InvokeOnMainThreadAsync(async () =>
                  await ((hybridRenderer.Element as HybridWebView)?.InvokeAction(data) ?? (hybridRenderer.Element as PlatformLoginWebView).InvokeLoginSuccess(data)));
            }
        }
    }
}
