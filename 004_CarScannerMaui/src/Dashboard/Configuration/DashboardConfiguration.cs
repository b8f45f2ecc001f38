using CarScannerMaui.Common;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ProxySettings;
using Newtonsoft.Json;

namespace CarScannerMaui.Common.Services.Configuration
{
    /// <summary>The dashboard's stored state: its pages (layout, tiles and their settings) and the colour theme.</summary>
    public sealed class DashboardConfiguration
    {
        private const string ThemeKey = "Dashboard.SelectedTheme";

        /// <summary>Where the pages are kept (JSON in the app's data folder).</summary>
        public string FilePath { get; set; } = Path.Combine(FileSystem.AppDataDirectory, "dashboard.json");

        private static readonly JsonSerializerSettings JsonSettings = new()
        {
            Converters = { new MauiColorJsonConverter(), new PointConverter() },
            NullValueHandling = NullValueHandling.Ignore,
            Formatting = Formatting.Indented,
        };

        public DashboardThemes SelectedTheme
        {
            get => (DashboardThemes)Preferences.Default.Get(ThemeKey, (int)DashboardThemes.CarScannerColors);
            set => Preferences.Default.Set(ThemeKey, (int)value);
        }

        public void Save(DashboardPageModel[] pages)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
            var tmp = FilePath + ".tmp";
            File.WriteAllText(tmp, JsonConvert.SerializeObject(pages, JsonSettings));
            File.Move(tmp, FilePath, true);
        }

        /// <summary>The saved pages; an empty array when nothing was saved yet.</summary>
        public DashboardPageModel[] Load()
        {
            if (!File.Exists(FilePath))
                return [];
            return JsonConvert.DeserializeObject<DashboardPageModel[]>(File.ReadAllText(FilePath), JsonSettings) ?? [];
        }
    }

    /// <summary>The app's stored configurations (App.Configuration).</summary>
    public sealed class AppConfiguration
    {
        public DashboardConfiguration Dashboard { get; } = new();
    }
}

namespace CarScannerMaui.Dashboard
{
    public enum DashboardThemes { Light, Dark, CarScannerColors }
}

namespace CarScannerMaui
{
    public partial class App
    {
        public static CarScannerMaui.Common.Services.Configuration.AppConfiguration Configuration { get; } = new();
    }
}
