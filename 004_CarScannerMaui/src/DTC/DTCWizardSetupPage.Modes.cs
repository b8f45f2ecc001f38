using CarScannerMaui.Settings;

namespace CarScannerMaui.DTC;

/// <summary>The setup page's command sets and the text sizes its labels switch between.</summary>
public partial class DTCWizardSetupPage
{
    /// <summary>The command set: the OBD modes (Basic), every known service (Advanced), or the profile's.</summary>
    public enum DTCMode { Basic, Advanced, Profile }

    public DTCMode DTCPageMode => rbAdvanced.IsChecked ? DTCMode.Advanced : rbProfile.IsChecked ? DTCMode.Profile : DTCMode.Basic;

    /// <summary>The text size the slider sets (kept in the settings).</summary>
    public int BaseFontSize
    {
        get => SharedSettings.Instance.DtcWizardFontSize;
        set => SharedSettings.Instance.DtcWizardFontSize = value;
    }

    public int LowFontSize => Math.Max(8, BaseFontSize - 4);
}
