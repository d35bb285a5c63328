/*
 * Web view that holds one asynchronous callback taking a string. RegisterAction replaces any
 * earlier callback, and Cleanup drops it. InvokeAction forwards data to whichever callback is
 * current. A Uri bindable property sits alongside this.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages.Base
{
    public class HybridWebView : WebView
    {
        Func<string, Task> action;

        public const string TW_LOAD_MOBILE_SESSION_TOKEN_FUNCTION_NAME = "invokeTWLoadMobileSessionToken";

        public static readonly BindableProperty UriProperty = BindableProperty.Create(propertyName: "Uri", returnType: typeof(string), declaringType: typeof(HybridWebView), defaultValue: default(string));

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set
            {
                // Equal values are ignored. A binding writes through SetValue directly and so
                // skips this setter and its extra change notification.
                if (Equals(Uri, value)) return;
                SetValue(UriProperty, value);
                OnPropertyChanged(nameof(Uri));
            }
        }

        public void RegisterAction(Func<string, Task> callback)
        {
            action = callback;
        }

        public void Cleanup()
        {
            action = null;
        }

        /// <summary>
        /// Returns at once when no callback is registered or data is null. Otherwise it awaits the
        /// callback, so its exceptions reach the caller of InvokeAction.
        /// </summary>
        public async Task InvokeAction(string data)
        {
            if (action == null || data == null)
            {
                return;
            }
            await action.Invoke(data);
        }
    }
}
