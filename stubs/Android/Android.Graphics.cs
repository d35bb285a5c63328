// Stand-in for Mono.Android's Android.Graphics members that 004 uses. The stand-in device has no
// image codec: BitmapFactory decodes nothing (null, as for a file Android cannot decode), and
// drawing calls draw nothing.
using System.IO;
using System.Threading.Tasks;

namespace Android.Graphics
{
	public struct Color
	{
		public Color(int r, int g, int b, int a)
		{
			R = (byte)r;
			G = (byte)g;
			B = (byte)b;
			A = (byte)a;
		}

		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public byte A { get; }

		public static Color Transparent => new Color(0, 0, 0, 0);
		public static Color White => new Color(255, 255, 255, 255);

		public static Color Rgb(int red, int green, int blue)
		{
			return new Color(red, green, blue, 255);
		}

		/// <summary>Parses #RRGGBB or #AARRGGBB.</summary>
		public static Color ParseColor(string colorString)
		{
			// Only hex is read: Android also takes names such as red, which here make
			// Convert.ToUInt32 throw FormatException.
			var argb = System.Convert.ToUInt32(colorString.TrimStart('#'), 16);
			if (colorString.Length == 7)
				argb |= 0xFF000000;
			return new Color((int)(argb >> 16) & 0xFF, (int)(argb >> 8) & 0xFF, (int)argb & 0xFF, (int)(argb >> 24));
		}

		public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
	}

	public class Rect : Java.Lang.Object
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public void Set(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Width() => Right - Left;
	}

	public class PathEffect : Java.Lang.Object
	{
	}

	public class DashPathEffect : PathEffect
	{
		public DashPathEffect(float[] intervals, float phase)
		{
		}
	}

	public class Paint : Java.Lang.Object
	{
		public float StrokeWidth { get; set; }
		public Color Color { get; set; }
		public float TextSize { get; set; } = 28f;

		public PathEffect SetPathEffect(PathEffect effect)
		{
			return effect;
		}

		/// <summary>The stand-in font is fixed-width: each character is 0.55 of the text size wide.</summary>
		public void GetTextBounds(string text, int start, int end, Rect bounds)
		{
			bounds.Set(0, (int)-TextSize, (int)((end - start) * TextSize * 0.55f), 0);
		}
	}

	public class Canvas : Java.Lang.Object
	{
		public int Width { get; set; }
		public int Height { get; set; }

		public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
		{
		}
	}

	public sealed class Bitmap : Java.Lang.Object
	{
		public int Width { get; private set; }
		public int Height { get; private set; }

		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			return new Bitmap { Width = dstWidth, Height = dstHeight };
		}

		public void Recycle()
		{
		}

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			// Writes nothing and returns false, where Android encodes the bitmap into the stream
			// and returns true on success.
			return false;
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			public static CompressFormat Jpeg { get; } = new CompressFormat();
			public static CompressFormat Png { get; } = new CompressFormat();
		}
	}

	public class Typeface : Java.Lang.Object
	{
	}

	public static class BitmapFactory
	{
		public static Bitmap DecodeFile(string pathName) => null;

		public static Bitmap DecodeStream(Stream stream) => null;

		public static Task<Bitmap> DecodeStreamAsync(Stream stream) => Task.FromResult<Bitmap>(null);
	}
}
