using System.ComponentModel;

namespace CarScannerMaui.Common.Services
{
    /// <summary>
    /// A permission's state as the permission converters show it (colour, text, "not granted"); the
    /// members are those of MAUI's PermissionStatus, each Description the string key of its text.
    /// </summary>
    public enum PermissionStatus
    {
        [Description("common_PermissionNotGranted")]
        Unknown,
        [Description("common_PermissionNotGranted")]
        Denied,
        [Description("common_PermissionNotGranted")]
        Disabled,
        [Description("common_PermissionGranted")]
        Granted,
        [Description("common_PermissionGranted")]
        Restricted,
    }
}
