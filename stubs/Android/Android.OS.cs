// Stand-in for Mono.Android's Android.OS members that 004 uses. Build holds the settings of the
// stand-in device (a Bluebird EF500 handheld on Android 13 unless a launcher or test changes them).
namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object
	{
	}

	public interface IBinder
	{
	}

	public static class Build
	{
		public static string Manufacturer = "Bluebird";
		public static string Model = "EF500";
		public static string Device = "EF500";

		public static class VERSION
		{
			public static BuildVersionCodes SdkInt = BuildVersionCodes.Tiramisu;
			public static string Release = "13";
		}
	}

	public enum BuildVersionCodes
	{
		Lollipop = 21,
		LollipopMr1 = 22,
		M = 23,
		N = 24,
		NMr1 = 25,
		O = 26,
		OMr1 = 27,
		P = 28,
		Q = 29,
		R = 30,
		S = 31,
		SV2 = 32,
		Tiramisu = 33,
		UpsideDownCake = 34
	}
}
