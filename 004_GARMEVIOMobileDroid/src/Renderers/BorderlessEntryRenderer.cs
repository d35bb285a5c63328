/*
 * Replaces the Android renderer for every Xamarin.Forms Entry, so each native field gets 1-pixel
 * side padding, a transparent background and no input type flags.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using GARMEVIO.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Entry), typeof(BorderlessEntryRenderer))]
namespace GARMEVIO.Mobile.Droid.Renderers
{
    public class BorderlessEntryRenderer : EntryRenderer
    {
        public BorderlessEntryRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            // The base call sets up the native control that the lines below change.
            base.OnElementChanged(e);

            // Android padding is in pixels: 1 left and right, 0 top and bottom.
            Control.SetPadding(1, 0, 1, 0);
            Control?.SetBackgroundColor(Android.Graphics.Color.Transparent);
            // InputTypes.Null is zero, so this clears every input type flag on the native field.
            Control.InputType = InputTypes.Null;
        }
    }
}
