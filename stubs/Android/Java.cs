// Stand-in for Mono.Android's Java.Lang and Java.Interop members that 004 uses: the base of every
// Java-backed object, and the [Export] attribute of the web view bridge.
using System;

namespace Java.Lang
{
	public class Object : IDisposable
	{
		// A live object has a non-zero handle; Dispose releases it.
		public IntPtr Handle { get; private set; } = new IntPtr(1);

		public void Dispose()
		{
			Dispose(true);
			Handle = IntPtr.Zero;
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
