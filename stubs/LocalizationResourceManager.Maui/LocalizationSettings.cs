// Stand-in for LocalizationResourceManager.Maui: the settings UseLocalizationResourceManager hands to
// the app (resources to look strings up in, starting culture, whether the chosen culture is kept).
using System.Globalization;
using System.Resources;

namespace LocalizationResourceManager.Maui;

public class LocalizationSettings
{
    internal List<ResourceManager> Resources { get; } = [];

    internal bool RestoresLatestCulture { get; private set; }

    /// <summary>The culture used when no earlier choice is restored; the UI culture when unset.</summary>
    public CultureInfo? InitialCulture { get; set; }

    public void AddResource(ResourceManager resource) => Resources.Add(resource);

    /// <summary>When true, each culture set is saved in Preferences and restored at the next start.</summary>
    public void RestoreLatestCulture(bool restore) => RestoresLatestCulture = restore;
}
