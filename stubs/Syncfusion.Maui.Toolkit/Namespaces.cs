// Stand-in for Syncfusion.Maui.Toolkit: namespaces the callers import without using anything from
// them (EffectsView, Internals, NavigationDrawer, NumericUpDown, Resources). Each needs a type to
// exist.
namespace Syncfusion.Maui.Toolkit.EffectsView
{
    static class NamespaceMarker
    {
    }
}

namespace Syncfusion.Maui.Toolkit.Internals
{
    static class NamespaceMarker
    {
    }
}

namespace Syncfusion.Maui.Toolkit.NavigationDrawer
{
    static class NamespaceMarker
    {
    }
}

namespace Syncfusion.Maui.Toolkit.NumericUpDown
{
    static class NamespaceMarker
    {
    }
}

namespace Syncfusion.Maui.Toolkit.Resources
{
    static class NamespaceMarker
    {
    }
}
