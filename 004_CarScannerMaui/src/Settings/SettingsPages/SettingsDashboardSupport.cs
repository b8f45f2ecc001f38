using CarScannerMaui.Dashboard;
using Newtonsoft.Json;

namespace CarScannerMaui.Settings
{
    /// <summary>The dashboard look settings (SettingsDashboard): background image, its transparency and fill, tile sizes, theme; kept at once.</summary>
    public partial class SharedSettings
    {
        public static string BackgroundImagePath { get => Instance.Get(""); set { Instance.Set(value); Instance.Save(); } }
        public static double DashboardTransparency { get => Instance.Get(1.0); set { Instance.Set(value); Instance.Save(); } }
        /// <summary>0 fit, 1 fill keeping the aspect, 2 stretch.</summary>
        public static int DashboardPicFillMode { get => Instance.Get(1); set { Instance.Set(value); Instance.Save(); } }
        /// <summary>Tiles per row of the preview; -1 shows no tiles.</summary>
        public static int DashboardItemsPerRow { get => Instance.Get(2); set { Instance.Set(value); Instance.Save(); } }
        public static double DashboardItemAspectRatio { get => Instance.Get(0.75); set { Instance.Set(value); Instance.Save(); } }
        public static double DashboardItemTransparency { get => Instance.Get(1.0); set { Instance.Set(value); Instance.Save(); } }
        public static bool DashboardThemeBackgroundImageClear { get => Instance.Get(false); set { Instance.Set(value); Instance.Save(); } }

        /// <summary>The dashboard's colour theme (the dashboard configuration keeps it).</summary>
        public static DashboardThemes CurrentDashboardTheme
        {
            get => App.Configuration.Dashboard.SelectedTheme;
            set
            {
                App.Configuration.Dashboard.SelectedTheme = value;
                Instance.PropertyChanged?.Invoke(Instance, new System.ComponentModel.PropertyChangedEventArgs(nameof(CurrentDashboardTheme)));
            }
        }

        private static string DashboardConfigJsonPath => Path.Combine(FileSystem.AppDataDirectory, "dashboard_settings.json");

        private sealed record DashboardLook(DashboardThemes Theme, string BackgroundImagePath, double Transparency, int PicFillMode,
            int ItemsPerRow, double ItemAspectRatio, double ItemTransparency, bool BackgroundImageClear);

        /// <summary>Backs the dashboard look up to a JSON file in the app's data folder.</summary>
        public static void SaveDashboardConfigToJson() => File.WriteAllText(DashboardConfigJsonPath, JsonConvert.SerializeObject(
            new DashboardLook(CurrentDashboardTheme, BackgroundImagePath, DashboardTransparency, DashboardPicFillMode,
                DashboardItemsPerRow, DashboardItemAspectRatio, DashboardItemTransparency, DashboardThemeBackgroundImageClear), Formatting.Indented));

        /// <summary>Restores the look the backup holds; without a backup nothing changes.</summary>
        public static void LoadDashboardConfigFromJson()
        {
            if (File.Exists(DashboardConfigJsonPath) && JsonConvert.DeserializeObject<DashboardLook>(File.ReadAllText(DashboardConfigJsonPath)) is { } look)
                ApplyDashboardLook(look);
        }

        /// <summary>Back to the look the app ships with.</summary>
        public static void ResetFactoryDashboard() => ApplyDashboardLook(new DashboardLook(DashboardThemes.CarScannerColors, "", 1.0, 1, 2, 0.75, 1.0, false));

        private static void ApplyDashboardLook(DashboardLook look)
        {
            CurrentDashboardTheme = look.Theme;
            BackgroundImagePath = look.BackgroundImagePath;
            DashboardTransparency = look.Transparency;
            DashboardPicFillMode = look.PicFillMode;
            DashboardItemsPerRow = look.ItemsPerRow;
            DashboardItemAspectRatio = look.ItemAspectRatio;
            DashboardItemTransparency = look.ItemTransparency;
            DashboardThemeBackgroundImageClear = look.BackgroundImageClear;
        }
    }

    /// <summary>What the dashboard look page reads of a theme.</summary>
    public static class DashboardThemesLook
    {
        extension(DashboardThemes theme)
        {
            /// <summary>The page background of the theme.</summary>
            public Color backgroundColorDefaultTheme => theme switch
            {
                DashboardThemes.Light => Colors.White,
                DashboardThemes.Dark => Colors.Black,
                _ => Color.FromArgb("#1E1F28"),
            };

            /// <summary>The light and dark themes follow the app interface's own themes, whose background is not replaced by a picture.</summary>
            public bool isInterfaceTheme => theme is DashboardThemes.Light or DashboardThemes.Dark;
        }
    }
}

namespace CarScannerMaui.Classes
{
    /// <summary>Picks a file through the platform's picker and keeps a copy in the app's data folder.</summary>
    public static class FilePickerHelper
    {
        /// <summary>The platform's image file types; null (any file) where the platform names none.</summary>
        public static FilePickerFileType? Images
        {
            get
            {
                try { return FilePickerFileType.Images; }
                catch (TypeInitializationException) { return null; }
            }
        }

        public static async void GetFile(Func<FileResult?, Task> picked, FilePickerFileType? type = null)
        {
            var result = await FilePicker.Default.PickAsync(new PickOptions { FileTypes = type });
            await picked(result);
        }

        /// <summary>Copies the picked file under AppData/Assets and returns the copy's path.</summary>
        public static string CopyFileToAssets(FileResult file)
        {
            var folder = Path.Combine(FileSystem.AppDataDirectory, "Assets");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, Path.GetFileName(file.FullPath));
            using (var source = File.OpenRead(file.FullPath))
            using (var target = File.Create(path))
                source.CopyTo(target);
            return path;
        }
    }
}
