/*
 * Android renderer for MeterBar. It draws a dashed horizontal bar with a full-width track and a
 * signal segment whose length is the element's Signal fraction of the width. The native control is
 * an empty View, and all drawing happens in DrawChild.
 */
using Android.Content;
using Android.Graphics;
using GARMEVIO.Mobile.Core.Controls;
using Android.Views;
using static GARMEVIO.Mobile.Core.AppInfo;
using Xamarin.Forms.Platform.Android;
using ViewRenderer = Xamarin.Forms.Platform.Android.ViewRenderer;

[assembly: Xamarin.Forms.ExportRenderer(typeof(MeterBar), typeof(GARMEVIO.Mobile.Droid.Renderers.MeterBarRenderer))]
namespace GARMEVIO.Mobile.Droid.Renderers
{
	public class MeterBarRenderer : ViewRenderer<MeterBar, View>
	{
		private static Xamarin.Forms.Color ColorSignal = Xamarin.Forms.Color.FromHex("#4C84FC");
		private static Xamarin.Forms.Color ColorTrack = GARMEVIO.Mobile.Core.AppInfo.Material.Colour.SecondaryLight;
		
		public MeterBarRenderer(Context context) : base(context)
		{

		}

		protected override void OnElementChanged(ElementChangedEventArgs<MeterBar> e)
		{
			base.OnElementChanged(e);
			if (Control == null)
			{
				SetNativeControl(new View(Context));
			}
		}

		protected override bool DrawChild(Canvas canvas, View child, long drawingTime)
		{
			// Signal is used as a fraction of the width, so 0.4 on a 500 px canvas ends the
			// segment at 200 px.
			var signalEndX = ((float)Element.Signal * canvas.Width);

			var paint = new Paint();

			// The dash and the gap are each 1/100 of the width, for example 5 px on and 5 px off
			// at 500 px, giving 50 dashes.
			var stepWidth = canvas.Width / 100f;
			var signalY = canvas.Height / 2f;
			// A stroke as thick as the canvas, drawn through the vertical middle, fills the full
			// height.
			paint.StrokeWidth = canvas.Height;
			paint.SetPathEffect(new DashPathEffect(new[] { stepWidth, stepWidth }, 2));

			paint.Color = ColorTrack.ToAndroid();
			// The track is drawn first so the signal segment paints over it.
			canvas.DrawLine(0, signalY, canvas.Width, signalY, paint);
			paint.Color = ColorSignal.ToAndroid();
			canvas.DrawLine(0, signalY, signalEndX, signalY, paint);



			return true;
		}
	}
}
