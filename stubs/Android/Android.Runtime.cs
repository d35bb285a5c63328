// Stand-in for Mono.Android's Android.Runtime members that 004 uses.
using System;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public static class ResourceIdManager
	{
		// The generated Resource classes call this from their static constructors; the stand-in
		// has no library resources whose ids need updating.
		public static void UpdateIdValues()
		{
		}
	}
}
