// Stand-in for Mono.Android's Android.Animation members that 004 uses.
namespace Android.Animation
{
	public class LayoutTransition : Java.Lang.Object
	{
	}
}
