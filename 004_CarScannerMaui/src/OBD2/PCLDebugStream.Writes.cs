using System.Text;

namespace CarScannerMaui.OBD2
{
    /// <summary>The asynchronous writes the connections and the crash filter call.</summary>
    public sealed partial class PCLDebugStream
    {
        /// <summary>Queues the text; the log file gets it in order with the other writes.</summary>
        private Task WriteAsync(string s, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(s) || _disposed || cancellationToken.IsCancellationRequested)
                return Task.CompletedTask;
            EnqueueWrite(_encoding.GetBytes(s));
            return Task.CompletedTask;
        }

        public Task WriteAsync(byte[] data)
        {
            Write(data);
            return Task.CompletedTask;
        }

        public Task WriteLineAsync(string line) => WriteAsync((line ?? "") + "\r\n", CancellationToken.None);

        /// <summary>Queues the text and a flush; completes when the worker has flushed the file.</summary>
        public Task WriteWithFlushAsync(string s)
        {
            if (_disposed)
                return Task.CompletedTask;
            if (!string.IsNullOrEmpty(s))
                EnqueueWrite(_encoding.GetBytes(s));
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            if (!_channel.Writer.TryWrite(new LogCommand(LogCommandKind.Flush, null, 0, tcs)))
                return Task.CompletedTask;
            return tcs.Task;
        }
    }
}
