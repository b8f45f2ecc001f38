using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Storage;
using Directory = System.IO.Directory;
using FileInfo = System.IO.FileInfo;
using FileStream = System.IO.FileStream;
using Stream = System.IO.Stream;

namespace FeatureInstaller.Services;

/// <summary>
/// A custom file logger implementation for .NET MAUI applications that writes logs to a file
/// and optionally writes critical messages to the console's standard error stream.
/// </summary>
internal class AppLogger : ILogger, IDisposable
{
    /// <summary>
    /// Represents a log entry that contains information about a logging event.
    /// </summary>
    private struct LogEntry
    {
        public DateTime Timestamp { get; init; }
        public LogLevel Level { get; init; }
        public string CategoryName { get; init; }
        public string Message { get; init; }
        public Exception Exception { get; init; }
        public EventId EventId { get; init; }
    }
    /// <summary>
    /// Represents a disposable object that performs no operation when disposed.
    /// </summary>
    private class NullDisposable : IDisposable
    {
        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Shared by every AppLogger instance; it is created by the first constructor, replaced when
    /// the date changes, and guarded by LockObj on every access.
    /// </summary>
    private static Stream? LogStream;
    private readonly string _categoryName;
    private static bool _encryptLog;
    private static readonly Thread BackgroundThread;


    /// <summary>
    /// Gets or sets the prefix to be used for log files.
    /// </summary>
    public static string LogFilePrefix { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the log should be encrypted.
    /// </summary>
    public static bool EncryptLog
    {
        get => _encryptLog;
        set
        {
            if (_encryptLog == value)
                return;

            _encryptLog = value;
        }
    }
    /// <summary>
    /// Holds the date of the file currently open; starts at MinValue so the first entry's date
    /// never matches it.
    /// </summary>
    private static DateTime LastLogTime = DateTime.MinValue;
    private static readonly Lock LockObj = new();
    private static readonly ConcurrentQueue<LogEntry> LogQueue = new();
    private static readonly AutoResetEvent LogSignal = new(false);
    private static readonly CancellationTokenSource CancellationTokenSource = new();
    /// <summary>
    /// Volatile because Log reads it on caller threads while Shutdown sets it on another.
    /// </summary>
    private static volatile bool IsDisposed = false;
    /// <summary>
    /// Gets or sets the minimum log level required for logging messages.
    /// </summary>
    public static LogLevel MinimumLogLevel { get; set; } = LogLevel.Trace;
    /// <summary>
    /// Gets or sets a value indicating whether the logger should include scopes in log messages.
    /// </summary>
    public static bool IncludeScopes { get; set; } = false;
    /// <summary>
    /// Gets or sets a value indicating whether to include timestamps in log messages.
    /// </summary>
    public static bool IncludeTimestamp { get; set; } = true;
    /// <summary>
    /// Gets or sets a value indicating whether event IDs should be included in log messages.
    /// </summary>
    public static bool IncludeEventId { get; set; } = true;
    /// <summary>
    /// Gets or sets the maximum number of log files to retain in the logging directory.
    /// </summary>
    public static int MaxLogFiles { get; set; } = 15;
    /// <summary>
    /// Gets or sets a value indicating whether log file rotation is enabled.
    /// </summary>
    public static bool EnableLogRotation { get; set; } = true;
    /// <summary>
    /// Gets or sets a value indicating whether to write log output to the console's standard error stream.
    /// </summary>
    public static bool WriteToConsoleError { get; set; } = false;
    /// <summary>
    /// Gets or sets a value indicating whether log output should also be written to the debug output.
    /// </summary>
    public static bool WriteToDebugOutput { get; set; } = true;

    /// <summary>
    /// The writer thread is a background thread, so it does not keep the process alive; ProcessExit
    /// triggers Shutdown so queued entries are drained first.
    /// </summary>
    static AppLogger()
    {
        // Start background thread
        BackgroundThread = new Thread(BackgroundLogWriter)
        {
            IsBackground = true,
            Name = "AppLogger-Background"
        };
        BackgroundThread.Start();

        // Setup shutdown handling
        AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
    }
    /// <summary>
    /// Initializes a new logger for the given category and opens the session log if needed.
    /// </summary>
    public AppLogger(string categoryName)
    {
        _categoryName = categoryName;

        using (LockObj.EnterScope())
        {
            // Only the first logger opens the file; later instances reuse the static stream.
            LogStream ??= NewSessionLog();
        }
    }

    /// <inheritdoc />
    public IDisposable BeginScope<TState>(TState state) => new NullDisposable();

    /// <inheritdoc />
    public bool IsEnabled(LogLevel logLevel) => !IsDisposed && logLevel >= MinimumLogLevel;

    /// <inheritdoc />
    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
    {
        // Entries logged after Shutdown are dropped rather than queued to a writer that has
        // stopped.
        if (IsDisposed || !IsEnabled(logLevel))
            return;

        if (formatter == null)
            throw new ArgumentNullException(nameof(formatter));

        string message;
        try
        {
            message = formatter(state, exception);
        }
        catch (Exception formatEx)
        {
            // A throwing formatter becomes the logged exception, so the failure is still recorded
            // instead of propagating into the caller.
            message = "Error formatting log message: " + formatEx.Message;
            exception = formatEx;
        }

        // Skips entries that would print only a header line with no content.
        if (string.IsNullOrEmpty(message) && exception == null)
            return;

        var logEntry = new LogEntry
        {
            Timestamp = DateTime.Now,
            Level = logLevel,
            CategoryName = _categoryName,
            Message = message,
            Exception = exception,
            EventId = eventId
        };

        // Enqueue for background processing
        LogQueue.Enqueue(logEntry);
        // Wakes the writer at once; the one-second wait timeout is only a fallback.
        LogSignal.Set();

        // Handle synchronous outputs immediately for errors/critical
        if (logLevel >= LogLevel.Error)
        {
            // Formatting happens here on the caller thread as well as again on the writer thread,
            // so Critical console output does not wait for the queue.
            var formattedMessage = FormatLogEntry(logEntry);

            if (logLevel == LogLevel.Critical && WriteToConsoleError)
            {
                try
                {
                    Console.Error.WriteLine(formattedMessage);
                }
                catch
                {
                    // Ignore console write errors
                }
            }
        }
    }

    /// <summary>
    /// Background thread method that processes the log queue
    /// </summary>
    private static void BackgroundLogWriter()
    {
        var cancellationToken = CancellationTokenSource.Token;
        // WaitAny returns 1 when the cancellation handle fires, because it is second in this
        // array.
        var waitHandles = new[] { LogSignal, cancellationToken.WaitHandle };

        while (!cancellationToken.IsCancellationRequested)
        {
            try
            {
                // Wait for signal or cancellation with timeout for batching
                var result = WaitHandle.WaitAny(waitHandles, TimeSpan.FromSeconds(1));

                // Process all queued items
                while (LogQueue.TryDequeue(out var logEntry))
                {
                    // The queue is drained even on the cancellation pass, before the loop exits.
                    WriteLogEntryToFile(logEntry);
                }

                // If cancelled, break
                if (result == 1) break;
            }
            catch (Exception)
            {
                // Continue processing - don't let background thread die from logging errors
            }
        }

        // Process remaining items before shutdown
        while (LogQueue.TryDequeue(out var logEntry))
        {
            // This catches entries enqueued between the last drain and the loop exit.
            WriteLogEntryToFile(logEntry);
        }
    }

    /// <summary>
    /// Write a single log entry to file (runs on background thread)
    /// </summary>
    private static void WriteLogEntryToFile(LogEntry logEntry)
    {
        var formattedMessage = FormatLogEntry(logEntry);

        using (LockObj.EnterScope())
        {
            try
            {
                // Timestamp.Date is compared with the date of the open file. Crossing midnight
                // closes it and opens a new daily file, which starts a new key and header when
                // encryption is on.
                if (logEntry.Timestamp.Date != LastLogTime)
                {
                    LogStream?.Dispose();
                    LogStream = NewSessionLog();
                }
                // Each entry is flushed so a crash loses at most the entry being written.
                LogStream?.Write(Encoding.UTF8.GetBytes(formattedMessage));
                LogStream?.Flush();
            }
            catch (Exception)
            {
                // Silently ignore file writing errors to prevent app crashes
            }
        }
    }

    /// <summary>
    /// Formats a log entry into a structured log message.
    /// </summary>
    private static string FormatLogEntry(LogEntry logEntry)
    {
        var sb = new StringBuilder();

        // Add timestamp
        if (IncludeTimestamp)
        {
            sb.Append($"{logEntry.Timestamp:yyyy-MM-dd HH:mm:ss.fff} ");
        }

        // Add log level
        sb.Append($"[{GetLogLevelString(logEntry.Level)}] ");

        // Add event ID if present
        if (IncludeEventId && logEntry.EventId.Id != 0)
        {
            sb.Append($"[{logEntry.EventId.Id}");
            if (!string.IsNullOrEmpty(logEntry.EventId.Name))
            {
                sb.Append($":{logEntry.EventId.Name}");
            }
            sb.Append("] ");
        }

        // Add category name (shortened)
        sb.Append($"{GetShortCategoryName(logEntry.CategoryName)}: ");

        // Add message
        if (!string.IsNullOrEmpty(logEntry.Message))
        {
            sb.AppendLine(logEntry.Message);
        }

        // Add exception if present
        if (logEntry.Exception != null)
        {
            sb.AppendLine(FormatException(logEntry.Exception, logEntry.Level));
        }

        return sb.ToString();
    }

    /// <summary>
    /// Converts LogLevel enum to abbreviated string representation
    /// </summary>
    private static string GetLogLevelString(LogLevel logLevel)
        => logLevel switch
        {
            LogLevel.Trace => "TRCE",
            LogLevel.Debug => "DBUG",
            LogLevel.Information => "INFO",
            LogLevel.Warning => "WARN",
            LogLevel.Error => "ERRR",
            LogLevel.Critical => "CRIT",
            LogLevel.None => "NONE",
            _ => "UNKN"
        };

    /// <summary>
    /// Shortens category name by removing namespace prefix
    /// </summary>
    private static string GetShortCategoryName(string categoryName)
    {
        if (string.IsNullOrEmpty(categoryName))
            return "Unknown";

        var lastDotIndex = categoryName.LastIndexOf('.');
        // A leading or trailing dot keeps the full name; for example, "A.B.Svc" becomes "Svc".
        return lastDotIndex > 0 && lastDotIndex < categoryName.Length - 1
            ? categoryName[(lastDotIndex + 1)..]
            : categoryName;
    }

    /// <summary>
    /// Formats exception details for logging.
    /// </summary>
    private static string FormatException(Exception exception, LogLevel logLevel)
    {
        var sb = new StringBuilder();
        var currentException = exception;
        var depth = 0;
        var indent = "  ";
        // A chain deeper than ten inner exceptions is cut off, with a truncation note.
        const int maxDepth = 10; // Prevent infinite loops on circular references

        while (currentException != null && depth < maxDepth)
        {
            var currentIndent = indent;

            if (depth > 0)
            {
                sb.AppendLine($"{currentIndent}--- Inner Exception #{depth} ---");
            }
            else
            {
                sb.AppendLine($"{currentIndent}--- Exception Details ---");
            }

            // Basic exception information
            sb.AppendLine($"{currentIndent}Type: {currentException.GetType().FullName}");
            sb.AppendLine($"{currentIndent}Message: {currentException.Message}");

            // Source information
            if (!string.IsNullOrEmpty(currentException.Source))
            {
                sb.AppendLine($"{currentIndent}Source: {currentException.Source}");
            }

            // HResult
            if (currentException.HResult != 0)
            {
                sb.AppendLine($"{currentIndent}HResult: 0x{currentException.HResult:X8}");
            }

            // Stack trace
            if (logLevel >= LogLevel.Error && !string.IsNullOrEmpty(currentException.StackTrace))
            {
                sb.AppendLine($"{currentIndent}Stack Trace:");
                foreach (var line in currentException.StackTrace.Split('\n'))
                {
                    sb.AppendLine($"{currentIndent}  {line.Trim()}");
                }
            }

            // Exception data
            if (currentException.Data != null && currentException.Data.Count > 0)
            {
                sb.AppendLine($"{currentIndent}Additional Data:");
                foreach (DictionaryEntry entry in currentException.Data)
                {
                    sb.AppendLine($"{currentIndent}  [{entry.Key}]: {entry.Value}");
                }
            }

            // Handle AggregateException specially
            if (currentException is AggregateException aggregateEx)
            {
                sb.AppendLine($"{currentIndent}Aggregate Exception containing {aggregateEx.InnerExceptions.Count} exception(s):");
                for (var i = 0; i < aggregateEx.InnerExceptions.Count; i++)
                {
                    sb.AppendLine($"{currentIndent}  Exception {i + 1}:");
                    // Each aggregated exception is formatted by a recursive call with its own
                    // depth counter. InnerException is not followed afterwards, because for an
                    // AggregateException it is the first element of InnerExceptions.
                    sb.Append(FormatException(aggregateEx.InnerExceptions[i], logLevel));
                }
                break; // Don't continue with inner exceptions for AggregateException
            }

            currentException = currentException.InnerException;
            depth++;
            indent += "  "; // Increase indentation for inner exceptions
        }

        if (depth >= maxDepth)
        {
            sb.AppendLine($"{indent}... Exception chain truncated (depth limit reached) ...");
        }

        return sb.ToString();
    }

    /// <summary>
    /// Opens the log stream for a new session, encrypting it when enabled.
    /// </summary>
    private static Stream NewSessionLog()
    {
        var filePath = GetLogFilePath();

        // Perform cleanup in background
        if (EnableLogRotation)
        {
            // Cleanup runs on the thread pool and does not hold LockObj.
            Task.Run(CleanupOldLogFiles);
        }

        if (_encryptLog)
        {
            var publicKey = Convert.FromHexString(
                "3082010A0282010100E63EACE4FFBA35863DD24FB66A2FF43EF29DEA72B4FFFB41B472942B10FC897E81667E99D993937F2CC36C6A39A4C2152AF60349BC123C5B6BE8CA8E2BB16B8F286A5B26044C80E3377251AA3C7AC85E956B120692723C615056F7CD7397E472AE2BAC2711728CF256FEEBEE1AE73B48F2EBAE0A704E9A86708DC939A3042F841B9DD37CD930B27AFB1987FC20902BE27383695ACB0E87F14E4E559F4311071D755DBED62F633F82195AF587A6258622C3B15196412C7FF50B9283D1C83A64BB61B6B652FBB99C4DACE7E80126EBC61F1493A9368567F2D269A97412BAF326BB2D39D0D646A676084187642FDF1732E0A56E4A86741F6F2F72EE6695B7701EB70203010001"
            );

            using var rsa = new RSACryptoServiceProvider();
            rsa.ImportRSAPublicKey(publicKey, out _);

            // FileMode.Create truncates any encrypted file for the same day, because a new random
            // key cannot continue old ciphertext; the plain branch appends instead.
            Stream stream = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Read);
            var key = new byte[32]; // AES-256 key
            var nonce = new byte[12]; // 96-bit nonce
            RandomNumberGenerator.Fill(key);
            RandomNumberGenerator.Fill(nonce);
            var combined = new byte[32 + 12];
            Array.Copy(key, 0, combined, 0, 32);
            Array.Copy(nonce, 0, combined, 32, 12);
            // The 44-byte key and nonce fit easily within the PKCS#1 v1.5 limit for a 2048-bit
            // key, 256 − 11 = 245 bytes. The output is 256 bytes.
            var encrypted = rsa.Encrypt(combined, fOAEP: false);
            // File layout: one marker byte, then the RSA block (256 bytes for this key), then the
            // AES-CTR ciphertext.
            stream.WriteByte(0xAE); // 174
            stream.Write(encrypted, 0, encrypted.Length);
            stream.Flush();
            return new AesCtrCryptoStream(stream, key, nonce, isDecryption: false);
        }

        return File.Open(filePath, FileMode.Append, FileAccess.Write, FileShare.Read);
    }

    private static string GetLogFileRootPath()
    {
        return FileSystem.AppDataDirectory;
    }

    private static string GetLogFilePath()
    {
        // Side effect: it records the date of the file being opened, which the rollover check in
        // WriteLogEntryToFile relies on.
        LastLogTime = DateTime.Now.Date;
        return Path.Combine(GetLogFileRootPath(), $"{LogFilePrefix}_log-{LastLogTime:yyyyMMdd}.log");
    }

    /// <summary>
    /// Cleans up old log files to enforce MaxLogFiles limit
    /// </summary>
    private static void CleanupOldLogFiles()
    {
        try
        {
            var directory = GetLogFileRootPath();
            var pattern = LogFilePrefix + "_log-*.log";
            var logFiles = Directory.GetFiles(directory, pattern)
                .Select(f => new FileInfo(f))
                .OrderByDescending(f => f.LastWriteTime)
                .ToList();

            if (logFiles.Count <= MaxLogFiles)
                return;

            // Files are ranked by last write time, newest first, so the newest MaxLogFiles are
            // kept. A locked or failing file is skipped and retried on the next rotation.
            var filesToDelete = logFiles.Skip(MaxLogFiles).ToList();
            var deletedCount = 0;

            foreach (var file in filesToDelete)
            {
                try
                {
                    if (!IsFileLocked(file))
                    {
                        file.Delete();
                        deletedCount++;
                    }
                }
                catch (Exception)
                {
                    // Skip files that can't be deleted
                }
            }
        }
        catch (Exception)
        {
            // Continue operation even if cleanup fails
        }
    }

    /// <summary>
    /// Checks if a file is currently locked by another process
    /// </summary>
    private static bool IsFileLocked(FileInfo file)
    {
        try
        {
            // Opening with FileShare.None fails while the current log is held open, so the active
            // file is never deleted.
            using var stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            stream.Close();
        }
        catch (IOException)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Handle application shutdown
    /// </summary>
    private static void OnProcessExit(object sender, EventArgs e)
    {
        Shutdown();
    }

    /// <summary>
    /// Gracefully shutdown the logging system
    /// </summary>
    public static void Shutdown()
    {
        if (IsDisposed)
            return;

        IsDisposed = true;
        CancellationTokenSource.Cancel();

        // Wait for background thread to finish (with timeout)
        if (BackgroundThread.IsAlive)
        {
            // Waits at most five seconds; the stream is disposed afterwards even if the writer is
            // still busy.
            BackgroundThread.Join(TimeSpan.FromSeconds(5));
        }

        using (LockObj.EnterScope())
        {
            LogStream?.Dispose();
            LogStream = null;
        }

        // These handles are disposed only after the writer has stopped waiting on them. Shutdown
        // is one-way, because IsDisposed is never reset.
        CancellationTokenSource.Dispose();
        LogSignal.Dispose();
    }

    /// <summary>
    /// Dispose - Non-functional for the shared background logger
    /// The AppLoggerProvider is responsible for disposal of resources
    /// </summary>
    public void Dispose()
    {
        // Intentionally, no dispose logic here as the provider manages
        // this shared resource
    }
}
