// Stand-in for CommunityToolkit.Maui: namespaces the callers import without using anything from
// them (CommunityToolkit.Maui.Storage, CommunityToolkit.Maui.Primitives). Each needs a type to exist.
namespace CommunityToolkit.Maui.Storage
{
    static class NamespaceMarker
    {
    }
}

namespace CommunityToolkit.Maui.Primitives
{
    static class NamespaceMarker
    {
    }
}
