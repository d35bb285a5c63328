#pragma warning disable 1591

namespace GARMEVIO.Mobile.Droid {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f030000
			public const int toolbar = 2130903040;
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f020000
			public const int toolbar = 2130837504;
		}
	}
}
#pragma warning restore 1591
