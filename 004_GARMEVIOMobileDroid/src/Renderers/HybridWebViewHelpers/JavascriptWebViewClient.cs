/*
 * Web view client for HybridWebViewRenderer that adds nothing of its own; all behaviour comes from
 * FormsWebViewClient.
 */
using GARMEVIO.Mobile.Core.Pages.Base;
using Android.Webkit;
using Xamarin.Forms.Platform.Android;


namespace GARMEVIO.Mobile.Droid.Renderers.HybridWebViewHelpers
{
    public class JavascriptWebViewClient : FormsWebViewClient
    {
        public JavascriptWebViewClient(HybridWebViewRenderer renderer) : base(renderer)
        {
        }
    }
}
