using CarScannerMaui.Common;
using CarScannerMaui.MainView;
using LocalizationResourceManager.Maui;
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace CarScannerMaui.Settings;

internal class MainPageConfigurationModel
{
    private static MainPageConfigurationModel _Instance = null;

    public static MainPageConfigurationModel Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new();
            return _Instance;
        }
    }

    internal void Save()
    {
        string path = PathHelper.GetSettingsFolder();
        path = Path.Combine(path, Settings.ObfuscatedSettingsFile9);
        // The list is stored, as the constructor reads it back.
        File.WriteAllText(path, JsonConvert.SerializeObject(Configuration));
    }

    private MainPageConfigurationModel()
    {
        string path = PathHelper.GetSettingsFolder();
        path = Path.Combine(path, Settings.ObfuscatedSettingsFile9);
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);

            // JSON that can't be parsed into the list yields an empty list, which
            // AddMissingEntries then fills. A file holding the literal null gives a null list,
            // which AddMissingEntries replaces.
            try
            {
                Configuration = JsonConvert.DeserializeObject<ObservableCollection<MainPageConfigurationProxyItem>>(json);
            }
            catch (Exception ex)
            {
                Configuration = new();
            }
        }
        else
        {
            Configuration = new();
        }
        AddMissingEntries();
    }

    /// <summary>
    /// New items are appended after the stored ones, so the stored order is kept. They start hidden
    /// because the one-argument item constructor leaves the visibility field false.
    /// </summary>
    private void AddMissingEntries()
    {
        if (Configuration == null)
        {
            Configuration = new();
        }
        foreach (MainPageButtons buttonType in Enum.GetValues<MainPageButtons>())
        {
            if (buttonType == MainPageButtons.None)
                continue;

            if (!Configuration.Any(x => x.ButtonType == buttonType))
            {
                MainPageConfigurationProxyItem item = new MainPageConfigurationProxyItem(buttonType);
                Configuration.Add(item);
            }
        }
    }

    public void ResetToDefault()
    {
        string path = PathHelper.GetSettingsFolder();
        path = Path.Combine(path, Settings.ObfuscatedSettingsFile9);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        Configuration = new();
        AddMissingEntries();
    }

    public ObservableCollection<MainPageConfigurationProxyItem> Configuration
    {
        get;
        private set;
    }
}
