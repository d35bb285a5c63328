/*
 * Replaces the Forms SwitchCell renderer so every SwitchCell label is drawn in the app's black
 * colour.
 */
using GARMEVIO.Mobile.Core;
using GARMEVIO.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Color = Android.Graphics.Color;
using View = Android.Views.View;
using Android.Content;
using Android.Widget;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Android.Graphics;
using Xamarin.Forms.Platform.Android.FastRenderers;

[assembly: ExportRenderer(typeof(SwitchCell), typeof(GARMEVIO.Mobile.Droid.Renderers.SwitchCellCustomRenderer))]
namespace GARMEVIO.Mobile.Droid.Renderers
{
    public class SwitchCellCustomRenderer : SwitchCellRenderer
    {
        /// <summary>
        /// Lets the base build or reuse the cell view, then walks a fixed layout: the root
        /// LinearLayout's second child is a LinearLayout whose first child is the label. The casts
        /// assume this structure and throw if it differs.
        /// </summary>
        protected override View GetCellCore(Cell item, View convertView, ViewGroup parent, Context context)
        {
            var result = base.GetCellCore(item, convertView,
                                          parent, context);

            var envelope = (LinearLayout)result;

            var textcontainer = (LinearLayout)envelope.GetChildAt(1);

            var textView = (TextView)textcontainer.GetChildAt(0);

            SetFont(textView);

            return result;
        }

        void SetFont(TextView view)
        {
            if (view != null)
            {
                view.SetTextColor(GARMEVIO.Mobile.Core.AppInfo.Material.Colour.Black.ToAndroid());

            }
        }
    }
}
