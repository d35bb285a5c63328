// Stand-in for InTheHand.Bluetooth's Android part (not served here): the activity Bluetooth asks
// for permissions through.
using Android.App;

namespace InTheHand
{
	public static class AndroidActivity
	{
		public static Activity CurrentActivity { get; set; }
	}
}
