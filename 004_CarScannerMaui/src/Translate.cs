using LocalizationResourceManager.Maui;

namespace CarScannerMaui;

public partial class Translate
{ 

    /// <summary>
    /// Marker text used when a translation key is not found.
    /// </summary>
    public const string KEY_NOT_FOUND = "TRANSLATION MANAGER KEY NOT FOUND";
}
