namespace CarScannerMaui.Tools
{
    /// <summary>The app's text log (Log/app.log in the app data folder), one timestamped line per message.</summary>
    public sealed class FileLogger
    {
        public static FileLogger Instance { get; } = new();

        private readonly object fileLock = new();

        public void LogMessage(string message)
        {
            try
            {
                var path = Path.Combine(FileSystem.Current.AppDataDirectory, "Log", "app.log");
                lock (fileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path)!);
                    File.AppendAllText(path, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}{Environment.NewLine}");
                }
            }
            catch (Exception)
            {
                // The log must never break the caller.
            }
        }
    }
}
