namespace CarScannerMaui.MainView
{
    /// <summary>The main screen's buttons (the main-screen configuration lists one item for each but None).</summary>
    public enum MainPageButtons
    {
        None,
        Discover,
        ConnectELM,
        ConnectECU,
        PIDs,
        CustomPIDs,
        ResetFlashver,
        Histograms,
        EcuInformation,
        SavedFileRead,
        Map,
        ClearFlashvar,
        CustomScreen,
        ReadFaults,
        AppInformation,
        GeneralSettings,
        Dashboards,
        ProfileSettings,
        Screenshots,
        Updates,
        ExecuteCommand,
    }
}

namespace CarScannerMaui.Settings
{
    /// <summary>The settings files' names and the vehicle profile in use, as the settings models read them.</summary>
    public static class Settings
    {
        /// <summary>The main-screen configuration's JSON file in the settings folder.</summary>
        public const string ObfuscatedSettingsFile9 = "mainpage_configuration.json";

        public sealed record UsedProfile(string ProfileName);

        /// <summary>The vehicle profile the connection uses (the one selected in the profiles area); null while none is chosen.</summary>
        public static UsedProfile? UsedOBDProfile =>
            (Profile.CurrentProfile?.VehicleProfile ?? ProfilesV2.ProfileV2Model.LoadSelectedProfile()) is { } profile ? new(profile.SelectorText) : null;
    }
}

namespace CarScannerMaui.Common
{
    public static class PathHelper
    {
        /// <summary>The folder the settings files are kept in, under the app's data folder.</summary>
        public static string GetSettingsFolder() => CarScannerMaui.Backup.Resource.SettingsDirectory;
    }
}

namespace CarScannerMaui.Settings
{
    public partial class MainPageConfigurationProxyItem
    {
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = "") =>
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }
}
