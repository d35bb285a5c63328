// Stand-in for Xamarin.CommunityToolkit (not served here): XCT.Init, as XCTInitCaller calls it, and the namespaces the
// app's usings name (nothing else from them is used).
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        /// <summary>Sets up the toolkit; the stand-in has nothing to set up.</summary>
        public static void Init()
        {
        }
    }
}

namespace Xamarin.CommunityToolkit.Effects { internal static class NamespaceMarker { } }
namespace Xamarin.CommunityToolkit.Converters { internal static class NamespaceMarker { } }
namespace Xamarin.CommunityToolkit.Behaviors { internal static class NamespaceMarker { } }
namespace Xamarin.CommunityToolkit.UI.Views { internal static class NamespaceMarker { } }
namespace Xamarin.CommunityToolkit.UI.Views.Options { internal static class NamespaceMarker { } }
namespace Xamarin.CommunityToolkit.Core { internal static class NamespaceMarker { } }
namespace Xamarin.CommunityToolkit.Extensions { internal static class NamespaceMarker { } }
