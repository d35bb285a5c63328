using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Quararel.Xamarin.Controls
{
    /// <summary>
    /// WebView that shows the platform login page (the PlatformLoginUrl of its binding context)
    /// and hands the data the page posts after a successful login to one registered callback.
    /// Registering again replaces the previous callback.
    /// </summary>
    public class PlatformLoginWebView : WebView
    {
        Func<string, Task> loginSuccessCallback;

        public PlatformLoginWebView()
        {
            SetBinding(SourceProperty, new Binding("PlatformLoginUrl"));
        }

        public void RegisterLoginSuccessCallback(Func<string, Task> callback)
        {
            loginSuccessCallback = callback;
        }

        /// <summary>
        /// Called by the host (renderer) with the data the login page posts. Does nothing when no
        /// callback is registered or when data is null.
        /// </summary>
        public async Task InvokeLoginSuccess(string data)
        {
            if (loginSuccessCallback == null || data == null)
            {
                return;
            }
            await loginSuccessCallback.Invoke(data);
        }
    }
}
