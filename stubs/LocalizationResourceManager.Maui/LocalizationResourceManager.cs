// Stand-in for LocalizationResourceManager.Maui: the shared manager. It looks keys up in the
// registered ResourceManagers for the current culture; setting CurrentCulture switches the UI
// culture, saves it when asked to, and raises PropertyChanged for every property so bindings to
// the indexer (the Translate extension) and LocalizedString refresh.
using System.ComponentModel;
using System.Globalization;
using Microsoft.Maui.Storage;

namespace LocalizationResourceManager.Maui;

public class LocalizationResourceManager : INotifyPropertyChanged
{
    private const string LatestCultureKey = "LocalizationResourceManager.Maui.LatestCulture";

    internal static LocalizationSettings Settings { get; } = new();

    private static readonly object instanceLock = new();
    private static LocalizationResourceManager? instance;

    /// <summary>
    /// Created on first use from the settings UseLocalizationResourceManager gave, so it must not
    /// be touched before the builder call; a restored culture is read from Preferences then.
    /// </summary>
    public static LocalizationResourceManager Instance
    {
        get
        {
            lock (instanceLock)
                return instance ??= new LocalizationResourceManager();
        }
    }

    public static LocalizationResourceManager Current => Instance;

    private CultureInfo currentCulture;

    private LocalizationResourceManager()
    {
        currentCulture = Settings.InitialCulture ?? CultureInfo.CurrentUICulture;
        if (Settings.RestoresLatestCulture)
        {
            var latest = Preferences.Default.Get(LatestCultureKey, "");
            if (latest != "")
                currentCulture = new CultureInfo(latest);
        }
        ApplyUICulture(currentCulture);
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>The translation of key, or key itself when no registered resource has it.</summary>
    public string this[string key] => GetValue(key);

    public string GetValue(string key)
    {
        foreach (var resource in Settings.Resources)
        {
            var value = resource.GetString(key, currentCulture);
            if (value != null)
                return value;
        }
        return key;
    }

    public CultureInfo CurrentCulture
    {
        get => currentCulture;
        set
        {
            currentCulture = value;
            ApplyUICulture(value);
            if (Settings.RestoresLatestCulture)
                Preferences.Default.Set(LatestCultureKey, value.Name);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }
    }

    public CultureInfo GetCurrentCulture() => currentCulture;

    /// <summary>The current culture's name, such as "en" or "ru-RU".</summary>
    public string Language => currentCulture.Name;

    private static void ApplyUICulture(CultureInfo culture)
    {
        CultureInfo.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
    }
}
