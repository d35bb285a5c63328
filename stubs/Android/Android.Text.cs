// Stand-in for Mono.Android's Android.Text members that 004 uses.
using System;

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0,
		TextVariationFilter = 176
	}
}
