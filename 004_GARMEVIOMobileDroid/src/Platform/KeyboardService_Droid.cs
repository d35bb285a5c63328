/*
 * Detects the soft keyboard by comparing the activity window's full height with its visible
 * display frame on every global layout pass. The constructor hooks OnGlobalLayout to the decor
 * view's tree observer; each pass recomputes KeyboardHeight and raises KeyboardIsShown or
 * KeyboardIsHidden only when the state flips.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using GARMEVIO.Mobile.Core.Interfaces;
using JObject = Java.Lang.Object;

namespace GARMEVIO.Mobile.Droid.Platform
{
    public class KeyboardService_Droid : IKeyboardService
    {
        private readonly Android.App.Activity _activity;
        private InputMethodManager inputMethodManager;
        /// <summary>
        /// Last reported state, so each event fires once per transition rather than on every layout
        /// pass.
        /// </summary>
        private bool wasShown;


        public double KeyboardHeight;

        public KeyboardService_Droid(Android.App.Activity activity)
        {
            _activity = activity;
            GetInputMethodManager();
            SubscribeEvents();
        }

        public event EventHandler KeyboardIsShown;
        public event EventHandler KeyboardIsHidden;

        public void OnGlobalLayout(object sender, EventArgs args)
        {
            GetInputMethodManager();

            if (!wasShown && IsCurrentlyShown())
            {
                KeyboardIsShown?.Invoke(this, EventArgs.Empty);
                wasShown = true;
            }
            else if (wasShown && !IsCurrentlyShown())
            {
                KeyboardIsHidden?.Invoke(this, EventArgs.Empty);
                wasShown = false;
            }
        }

        private bool IsCurrentlyShown()
        {
            var visibleSize = new Rect();
            var rootView = _activity.Window.DecorView;
            rootView.GetWindowVisibleDisplayFrame(visibleSize);

            var originalHeight = rootView.RootView.Height;
            // Pixels hidden below the visible frame; more than 200 counts as a keyboard, and
            // smaller gaps are ignored.
            var heightDiff = originalHeight - visibleSize.Bottom;

            // Stored in dp, e.g. 900 px at density 3 gives 300; if system display metrics are
            // unavailable the value falls back to 1.
            KeyboardHeight = Convert.ToDouble(heightDiff / Resources.System?.DisplayMetrics?.Density ?? 1);

            if (heightDiff > 200) // Threshold
                return true;

            return false;
        }

        private void GetInputMethodManager()
        {
            // Fetched again when the Java peer has been released and its Handle is zero.
            if (inputMethodManager == null || inputMethodManager.Handle == IntPtr.Zero)
                inputMethodManager = (InputMethodManager) _activity.GetSystemService(Android.Content.Context.InputMethodService);
        }

        private void SubscribeEvents()
        {
            _activity.Window.DecorView.ViewTreeObserver.GlobalLayout += OnGlobalLayout;
        }

        public double GetkeyboardHeight()
        {
            return KeyboardHeight;
        }
    }
}
