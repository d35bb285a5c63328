/*
 * Recolors the status bar of the current activity on the main thread, and does nothing below API
 * 23. The window is first set to draw its own system-bar background without translucency, which
 * the color change needs in order to show. The Forms color is converted through its hex string.
 */
using Android.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Interfaces;

namespace GARMEVIO.Mobile.Droid.Platform
{
    public class StatusBarThemeService : IStatusBarThemeService
    {
        public void SetStatusBarColor(Color color)
        {
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
            {
                return;
            }

            Device.BeginInvokeOnMainThread(() =>
           {
               var window = GetCurrentWindow();
               window.DecorView.SystemUiVisibility = StatusBarVisibility.Visible;
               window.SetStatusBarColor(Android.Graphics.Color.ParseColor(color.ToHex()));
           });
        }

        private Window GetCurrentWindow()
        {
            var currentActivity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;


            var window = currentActivity.Window;
            window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            return window;
        }


    }
}
