using Microsoft.Extensions.Logging;

namespace FeatureInstaller.Services;

/// <summary>
/// Provides an ILogger instance that writes log messages to a file.
/// </summary>
internal class AppLoggerProvider : ILoggerProvider, IDisposable
{
    /// <summary>
    /// Provides logging functionality for the application by implementing the <see cref="ILoggerProvider"/> and <see cref="IDisposable"/> interfaces.
    /// </summary>
    /// <param name="prefix">
    /// The prefix to use for log file names (e.g., "FeatureInstaller").
    /// </param>
    /// <param name="encryptLog">
    /// A flag indicating whether to encrypt the log. Defaults to <c>true</c>.
    /// </param>
    /// <param name="maxLogFiles">
    /// The maximum number of log files to keep. Defaults to 15.
    /// </param>
    /// <param name="isConsoleApp">
    /// A flag indicating whether the application is console-based to write to STDERR. Defaults to <c>false</c>.
    /// </param>
    /// <remarks>
    /// This class provides a file-based logging solution, with support for encryption and log file rotation.
    /// </remarks>
    public AppLoggerProvider(string prefix, bool encryptLog = true, int maxLogFiles = 15, bool isConsoleApp = false)
    {
        AppLogger.LogFilePrefix = prefix;
        // Encryption defaults to on. The setting takes effect when the next file is opened, not on
        // a stream that is already open.
        AppLogger.EncryptLog = encryptLog;
        AppLogger.MaxLogFiles = maxLogFiles;
        AppLogger.WriteToConsoleError = isConsoleApp;
        AppLogger.WriteToDebugOutput = true;
    }

    /// <inheritdoc/>
    public ILogger CreateLogger(string categoryName)
    {
        return new AppLogger(categoryName);
    }
    /// <inheritdoc/>
    public void Dispose()
    {
        // Disposing any provider shuts down logging for the whole process, because all logger
        // state is static.
        AppLogger.Shutdown();
    }
}
