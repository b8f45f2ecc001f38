// Stand-in for LocalizationResourceManager.Maui: the Globalization access path the project also
// uses; it leads to the same shared manager.
namespace LocalizationResourceManager.Maui.Globalization;

public static class LocalizationResourceManager
{
    public static global::LocalizationResourceManager.Maui.LocalizationResourceManager Instance =>
        global::LocalizationResourceManager.Maui.LocalizationResourceManager.Instance;
}
