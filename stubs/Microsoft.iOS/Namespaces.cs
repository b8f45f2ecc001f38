// Stand-in for iOS WebKit and AdSupport: the ads binding imports these namespaces but uses none of
// their types, so each holds only a marker that makes the namespace exist.
namespace WebKit
{
    internal static class NamespaceMarker
    {
    }
}

namespace AdSupport
{
    internal static class NamespaceMarker
    {
    }
}
