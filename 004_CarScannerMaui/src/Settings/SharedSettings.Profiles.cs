namespace CarScannerMaui.Settings
{
    /// <summary>The vehicle profile settings, kept in the shared store.</summary>
    public partial class SharedSettings
    {
        /// <summary>The selected vehicle profile (its file).</summary>
        public string SelectedProfile { get => Instance.Get(""); set => Instance.Set(value); }

        /// <summary>Offers the profiles that need a licence too (profile authors' debug mode).</summary>
        public bool ProfileDebugMode { get => Instance.Get(false); set => Instance.Set(value); }
    }
}
