/*
 * Opens the app's page in the system settings through MAUI's AppInfo.ShowSettingsUI and reports
 * start and completion to Analytics.Track. Any exception is reported and logged instead of thrown,
 * so callers get no signal that the page failed to open.
 */
using Microsoft.Maui.ApplicationModel;
using System;

namespace CarScannerMaui.Common
{
    static class PermissionHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OpenPermissionsSettings()
        {
            try
            {
                Analytics.Track("Open permissions settings started");
                AppInfo.ShowSettingsUI();
                Analytics.Track("Open permissions settings completed");
            }
            catch (Exception ex)
            {
                Analytics.Track($"Failed to open permissions settings: {ex.Message}");
                Shared.Log.LogException("PermissionHelper.OpenPermissionsSettings", ex);
            }
        }
    }
}
