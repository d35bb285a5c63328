using Android.Webkit;
using Java.Interop;
using System;
using GARMEVIO.Mobile.Core.Pages.Base;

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
        /// A weak reference, so the bridge held by the web view does not keep the renderer alive.
        /// </summary>
        private readonly WeakReference<HybridWebViewRenderer> hybridWebViewRenderer;

        public JSBridge(HybridWebViewRenderer hybridRenderer)
        {
            hybridWebViewRenderer = new WeakReference<HybridWebViewRenderer>(hybridRenderer);

        }

        /// <summary>
        /// Script calls this by the exported name on a WebView thread, so the work is moved to the
        /// main thread. It does nothing once the renderer is collected.
        /// </summary>
        [JavascriptInterface]
        [Export("invokeTWLoadMobileSessionToken")]
        public async void InvokeAction(string data)
        {
            HybridWebViewRenderer hybridRenderer;

            if (hybridWebViewRenderer != null && hybridWebViewRenderer.TryGetTarget(out hybridRenderer))
            {
                await Xamarin.Forms.Device.InvokeOnMainThreadAsync(async () =>
                  await (hybridRenderer.Element as HybridWebView).InvokeAction(data));
            }
        }
    }
}
