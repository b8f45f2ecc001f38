using CarScannerMaui.OBD2;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.Common.Services.Popups
{
    /// <summary>Alerts on the current page; title, message and button are string-table keys (a text that is no key is shown as is).</summary>
    public static class AlertActions
    {
        public static void ShowLocalizedAlert(string title, string message, string cancelKey) =>
            MainThread.BeginInvokeOnMainThread(() => _ = ShowLocalizedAlertAsync(title, message, cancelKey));

        public static Task ShowLocalizedAlertAsync(string title, string message, string cancelKey) =>
            App.GetCurrentPage()?.DisplayAlertAsync(Localization.GetTranslation(title), Localization.GetTranslation(message),
                Localization.GetTranslation(cancelKey)) ?? Task.CompletedTask;
    }
}

namespace CarScannerMaui.Common.Services.Logging
{
    /// <summary>Error lines of the coding pages, written to the adapter traffic log.</summary>
    public static class AppLogger
    {
        public static void Error(string tag, string message, Exception? exception = null)
        {
            var line = $"[{tag}] {message}" + (exception == null ? "" : " " + exception);
            System.Diagnostics.Debug.WriteLine(line);
            PCLDebugStream.CurrentInstance?.WriteLineAsync(line);
        }
    }
}
