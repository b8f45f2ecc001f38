using CarScannerMaui.Tools;

namespace CarScannerMaui.Shared
{
    /// <summary>Tagged lines of the shared code, written to the app's text log.</summary>
    public static class Log
    {
        public static void LogException(string tag, Exception ex) => FileLogger.Instance.LogMessage($"[E] {tag}: {ex}");

        public static void W(string tag, string message) => FileLogger.Instance.LogMessage($"[W] {tag}: {message}");

        public static void E(string tag, string source, string message) => FileLogger.Instance.LogMessage($"[E] {tag} {source}: {message}");
    }

    /// <summary>The string table (CarScannerMaui.Localization) as code naming this namespace's Shared.Localization reads it.</summary>
    public static class Localization
    {
        public static string Get(string key) => CarScannerMaui.Localization.Get(key);
    }
}

namespace CarScannerMaui.Common
{
    /// <summary>The steps the code reports as events; kept in the app's text log (nothing is sent).</summary>
    static class Analytics
    {
        public static void Track(string name) => FileLogger.Instance.LogMessage("[event] " + name);
    }
}
