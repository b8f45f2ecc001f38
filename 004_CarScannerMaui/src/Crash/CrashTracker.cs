using System.Text;
using CarScannerMaui.Common;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Crash
{
    /// <summary>
    /// The crash report kept for the next start: written when an unhandled exception is recorded,
    /// shown by CrashPage, sent to the crash-report server (SharedSettings.CrashReportUrl) or
    /// dropped by the user.
    /// </summary>
    public static class CrashTracker
    {
        private static readonly object fileLock = new();

        private static string ReportPath => Path.Combine(FileSystem.Current.AppDataDirectory, "Crash", "pending-report.txt");

        public static bool HasPendingReport
        {
            get { lock (fileLock) return File.Exists(ReportPath); }
        }

        public static string PendingReport
        {
            get { lock (fileLock) return File.Exists(ReportPath) ? File.ReadAllText(ReportPath) : ""; }
        }

        /// <summary>Keeps text as the pending report (a later crash before sending is appended).</summary>
        public static void StorePendingReport(string text)
        {
            lock (fileLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ReportPath)!);
                File.AppendAllText(ReportPath, text + Environment.NewLine);
            }
        }

        public static void DiscardPendingReport()
        {
            lock (fileLock)
            {
                if (File.Exists(ReportPath))
                    File.Delete(ReportPath);
            }
        }

        /// <summary>Posts the pending report; on success it is discarded. False when there is none or the server did not take it.</summary>
        public static async Task<bool> SendPendingReportAsync()
        {
            var report = PendingReport;
            var url = SharedSettings.Instance.CrashReportUrl;
            if (string.IsNullOrEmpty(report) || string.IsNullOrEmpty(url))
                return false;
            try
            {
                using var content = new StringContent(report, Encoding.UTF8, "text/plain");
                using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(15));
                using var response = await HttpDownloader.Client.PostAsync(url, content, cts.Token);
                if (!response.IsSuccessStatusCode)
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
            DiscardPendingReport();
            return true;
        }
    }
}
