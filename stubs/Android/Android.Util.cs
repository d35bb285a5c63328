// Stand-in for Mono.Android's Android.Util members that 004 uses: the display metrics of the
// stand-in device.
namespace Android.Util
{
	public class DisplayMetrics : Java.Lang.Object
	{
		public const int DensityDeviceStable = 320;

		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Density { get; set; }
		public float ScaledDensity { get; set; }

		public void SetTo(DisplayMetrics o)
		{
			// Copies just the four values this stub keeps; Android's copy also takes the dpi
			// fields.
			WidthPixels = o.WidthPixels;
			HeightPixels = o.HeightPixels;
			Density = o.Density;
			ScaledDensity = o.ScaledDensity;
		}
	}

	public sealed class Size : Java.Lang.Object
	{
		public Size(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }
		public int Height { get; }
	}

	public enum ComplexUnitType
	{
		Px = 0,
		Sp = 2
	}
}
