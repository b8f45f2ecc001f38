using CarScannerMaui.Crash;

namespace CarScannerMaui
{
    /// <summary>
    /// The shared app's process-wide pieces that the crash log reads: the store it was built for,
    /// the testing flag and the crash logger.
    /// </summary>
    public static partial class MauiProgram
    {
        public static MarketSwitcher switcher { get; } = new();

        /// <summary>True in builds made for testers; written into crash reports.</summary>
        public static bool IsForTesting { get; set; }

        public static CrashLogger metroLogger { get; } = new();
    }

    /// <summary>The store the running build belongs to (PlatformHelper.AppMarket).</summary>
    public sealed class MarketSwitcher
    {
        public string MarketTag => PlatformHelper.AppMarket.ToString();
    }

    public sealed record CrashLogEntry(string Text);

    /// <summary>Keeps a crash record as the pending report that CrashPage offers at the next start.</summary>
    public sealed class CrashLogger
    {
        public void MyLog(CrashLogEntry entry) => CrashTracker.StorePendingReport(entry.Text);
    }
}
