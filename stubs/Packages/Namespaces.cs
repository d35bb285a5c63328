// Stand-in for packages the app names in a using and uses nothing from: only their namespaces.
// AppCenter's analytics (Microsoft.AppCenter.Analytics), Fody's PropertyChanged and Quararel.XForms.Cells.
// (The namespaces Analytics and Analytics.Abstractions are left out: a global namespace "Analytics" would hide Segment's
// Analytics class, which LogService calls.)
namespace Microsoft.AppCenter.Analytics { internal static class NamespaceMarker { } }
namespace PropertyChanged { internal static class NamespaceMarker { } }
namespace Quararel.XForms.Cells { internal static class NamespaceMarker { } }
