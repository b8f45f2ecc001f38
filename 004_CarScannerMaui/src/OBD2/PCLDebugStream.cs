/*
 * Writes debug log data to a timestamped file under a Log folder in the app data directory,
 * through one background task. Callers on any thread queue commands on an unbounded channel: byte
 * writes are copied into pooled arrays, and Flush and Dispose queue control commands.
 * BackgroundWriterAsync is the single reader and handles commands in queue order. It holds writes
 * until a batch fills or a control command arrives, merges small writes, flushes only on control
 * commands, and trims the file to its newest 6 MB once it passes 10 MB.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.Maui.Storage;

namespace CarScannerMaui.OBD2 {
    public sealed partial class PCLDebugStream : IDisposable {
        private static PCLDebugStream _instance;
        /// <summary>
        /// Once the open file passes MaxFileSizeBytes (10 MB), TrimFileIfNeeded cuts it to its last
        /// TrimmedFileSizeBytes (6 MB), which leaves about 4 MB of growth before the next trim.
        /// </summary>
        private const long MaxFileSizeBytes = 10 * 1024 * 1024;
        private const long TrimmedFileSizeBytes = 6 * 1024 * 1024;
        /// <summary>
        /// The same 64 KB size is used for both the FileStream and the StreamWriter buffers.
        /// </summary>
        private const int FileStreamBufferSize = 65536;

        private readonly string _filePath;
        private readonly Channel<LogCommand> _channel;
        private readonly CancellationTokenSource _cts;
        private readonly Task _workerTask;
        private readonly Encoding _encoding;
        /// <summary>
        /// Volatile, so a Dispose on one thread is seen by writers on other threads; it stops new
        /// enqueues but not commands already queued.
        /// </summary>
        private volatile bool _disposed;

        public static PCLDebugStream CurrentInstance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PCLDebugStream() {
            _encoding = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false);
            _cts = new CancellationTokenSource();

            // SingleReader matches the one worker task, and SingleWriter is false because any
            // thread may log. Disallowing synchronous continuations keeps the worker's loop from
            // running inline inside a caller's TryWrite.
            _channel = Channel.CreateUnbounded<LogCommand>( new UnboundedChannelOptions {
                SingleReader = true,
                SingleWriter = false,
                AllowSynchronousContinuations = false
            }
            );

            // The file sits in a Log subfolder of the app data directory.
            string filename = $"MauiApp_{DateTime.Now:yyyyMMdd_HHmmss}.txt";
            _filePath = Path.Combine(FileSystem.Current.AppDataDirectory, ((("Log/" + filename))));

            EnsureDirectoryExists();
            // Runs on the thread pool; the token is cancelled only in Dispose, after the worker
            // has ended.
            _workerTask = Task.Run(() => BackgroundWriterAsync( _cts.Token ));
            // The most recently constructed instance becomes CurrentInstance, once it can take writes.
            _instance = this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(string data) {
            // Null or empty strings queue nothing.
            if( string.IsNullOrEmpty(data) ) {
                return;
            }

            EnqueueWrite(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(byte[] data) {
            if( data is null || data.Length == 0 ) {
                return;
            }

            EnqueueWrite(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteByte(byte b) {
            if( _disposed ) return;

            // Rent may return a larger array; the count of 1 tells the worker how many bytes to
            // write, and the worker returns the array after writing it.
            var buffer = ArrayPool<byte>.Shared.Rent(1);
            buffer[0] = b;

            _channel.Writer.TryWrite(new LogCommand(LogCommandKind.Write, buffer, 1, null));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Flush() {
            if( _disposed ) return;

            // The worker sets this source once the queued data is flushed; Flush itself does not
            // wait for it.
            var tcs = new TaskCompletionSource<bool>( TaskCreationOptions.RunContinuationsAsynchronously);
            _channel.Writer.TryWrite( new LogCommand( LogCommandKind.Flush, null, 0, tcs ) );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close() {
            Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() {
            if( _disposed ) {
                return;
            }

            // Set before enqueuing, so later Write(byte[]), WriteByte and Flush calls return at
            // once.
            _disposed = true;
            var tcs = new TaskCompletionSource<bool>( TaskCreationOptions.RunContinuationsAsynchronously );

            try {
                _channel.Writer.TryWrite( new LogCommand( LogCommandKind.Dispose, null, 0, tcs ) );
                // Completing the channel lets ReadAllAsync end after the Dispose command, and
                // makes later TryWrite calls fail.
                _channel.Writer.Complete();

                // Blocks until the worker has flushed everything queued before Dispose or has
                // stopped, then until the worker task ends.
                Task.WaitAny( tcs.Task, _workerTask );
                _workerTask.Wait();
            }
            finally {
                // Cancelled only after the worker ends, because cancelling first could abort
                // pending WriteAsync and FlushAsync calls and lose queued data.
                _cts.Cancel();
                _cts.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnqueueWrite(byte[] data) {
            if( _disposed ) {
                return;
            }

            // Copies into a pooled array so the caller may reuse data once this returns; the
            // worker returns the array after writing it.
            var buffer = ArrayPool<byte>.Shared.Rent(data.Length);
            Buffer.BlockCopy(data, 0, buffer, 0, data.Length);

            // TryWrite fails only after Dispose has completed the channel; the rented array is
            // returned here because no worker will see it.
            if(!_channel.Writer.TryWrite(new LogCommand(LogCommandKind.Write, buffer, data.Length, null))) {
                ArrayPool<byte>.Shared.Return(buffer);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnqueueWrite(string s) {
            _ = WriteAsync(s, CancellationToken.None);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureDirectoryExists() {
            string dir = Path.GetDirectoryName( _filePath );
            if( !string.IsNullOrEmpty( dir ) && !Directory.Exists( dir ) ) {
                Directory.CreateDirectory( dir );
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TrimFileIfNeeded() {
            if( !File.Exists( _filePath ) ) {
                return;
            }

            try {
                var info = new FileInfo( _filePath );
                if( info.Length <= MaxFileSizeBytes ) {
                    return;
                }

                // Example: an 11 MB file keeps its last 6 MB, read from offset 5 MB. bytesToKeep
                // fits in an int because it is at most 6 MB.
                long bytesToKeep = Math.Min( TrimmedFileSizeBytes, info.Length );

                using var reader = new FileStream(
                    _filePath,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.ReadWrite
                );
                reader.Seek( info.Length - bytesToKeep, SeekOrigin.Begin );

                var buffer = ArrayPool<byte>.Shared.Rent( (int)bytesToKeep );

                try {
                    _ = reader.Read( buffer, 0, (int)bytesToKeep );
                    // The reader is closed before the file is reopened with FileMode.Create, which
                    // truncates the file and opens it with FileShare.None.
                    reader.Dispose();

                    using var writer = new FileStream(
                        _filePath,
                        FileMode.Create,
                        FileAccess.Write,
                        FileShare.None
                    );
                    writer.Write( buffer, 0, (int)bytesToKeep );
                }
                finally {
                    ArrayPool<byte>.Shared.Return( buffer );
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task BackgroundWriterAsync(CancellationToken ct) {
            // legacyBuffer collects small writes across commands and batches until a large write,
            // a full buffer or a control command forces it out.
            FileStream fs = null!;
            StreamWriter writer = null!;
            byte[] legacyBuffer = null;
            int legacyCount = 0;

            try {
                EnsureDirectoryExists();

                // FileMode.Create truncates any existing file at this path, and
                // FileShare.ReadWrite lets other code open the log while it is being written.
                fs = new FileStream(
                    _filePath,
                    FileMode.Create,
                    FileAccess.Write,
                    FileShare.ReadWrite,
                    FileStreamBufferSize,
                    FileOptions.Asynchronous | FileOptions.SequentialScan
                );

                writer = new StreamWriter(
                    fs,
                    _encoding,
                    FileStreamBufferSize,
                    leaveOpen: true
                );

                // ================= 核心：批处理 =================
                var batch = new List<LogCommand>( 512 );

                // The loop ends when the channel is completed and drained, when ct is cancelled,
                // or on the Close or Dispose break below.
                await foreach (var cmd in _channel.Reader
                                              .ReadAllAsync(ct)
                                              .ConfigureAwait( false )) {
                    batch.Add( cmd );

                    // 关键：只有批次满 或 立即处理（FLUSH/CLOSE/DISPOSE）才写入
                    if( batch.Count >= 512 ||
                        cmd.Kind != LogCommandKind.Write ) {

                        // Writes go straight to BaseStream, so the StreamWriter's own buffer stays
                        // empty and only the FileStream buffer holds data until a flush.
                        foreach (var b in batch) {
                            if( b.Kind == LogCommandKind.Write && b.Buffer != null ) {

                                // 小数据：合并成一次写入（减少系统调用）
                                if( b.Count < 1024 ) {
                                    // A write under 1024 bytes is merged only while the total
                                    // stays under 4096. With 3800 bytes held, a 500-byte write
                                    // fails this test, so the 3800 bytes are written first and the
                                    // 500 bytes go out alone. The 8192-byte rental always has room
                                    // for merged data.
                                    if( legacyCount + b.Count < 4096 ) {
                                        if( legacyBuffer == null )
                                            legacyBuffer = ArrayPool<byte>.Shared.Rent( 8192 );

                                        Buffer.BlockCopy( b.Buffer, 0, legacyBuffer, legacyCount, b.Count );
                                        legacyCount += b.Count;
                                        continue; // 积累到 4096 再写
                                    }
                                }

                                // 先写累积的小数据
                                if( legacyBuffer != null && legacyCount > 0 ) {
                                    // Held small writes go out before this write, so the file
                                    // keeps queue order.
                                    await writer.BaseStream.WriteAsync( legacyBuffer, 0, legacyCount, ct ).ConfigureAwait(false);
                                    ArrayPool<byte>.Shared.Return( legacyBuffer );
                                    legacyBuffer = null;
                                    legacyCount = 0;
                                }

                                // 大数据单独写
                                await writer.BaseStream.WriteAsync( b.Buffer, 0, b.Count, ct ).ConfigureAwait(false);
                                ArrayPool<byte>.Shared.Return( b.Buffer );
                            }
                        }

                        batch.Clear();

                        // 刷盘（关键：只在需要时）
                        if( cmd.Kind == LogCommandKind.Flush ||
                            cmd.Kind == LogCommandKind.Close ||
                            cmd.Kind == LogCommandKind.Dispose ) {
                            // 先写完剩余的小数据
                            if( legacyBuffer != null && legacyCount > 0 ) {
                                await writer.BaseStream.WriteAsync( legacyBuffer, 0, legacyCount, ct ).ConfigureAwait(false);
                                ArrayPool<byte>.Shared.Return( legacyBuffer );
                                legacyBuffer = null;
                                legacyCount = 0;
                            }

                            // The StreamWriter is flushed first, then the FileStream with its 64
                            // KB buffer, so the data reaches the operating system.
                            await writer.FlushAsync().ConfigureAwait( false );
                            await fs.FlushAsync( ct ).ConfigureAwait( false );
                            // Completes the waiter held by Dispose or Flush; Write commands carry
                            // no completion source.
                            cmd.Completion?.TrySetResult( true );

                            if( cmd.Kind == LogCommandKind.Dispose ||
                                cmd.Kind == LogCommandKind.Close ) {
                                // Anything queued after a Close or Dispose command is not written.
                                break;
                            }
                        }

                        // 检查文件大小
                        if( fs.Length > MaxFileSizeBytes ) {
                            // Size is checked only after a batch is drained, so the file can grow
                            // past 10 MB before it is trimmed.
                            await writer.FlushAsync().ConfigureAwait( false );
                            await fs.FlushAsync( ct ).ConfigureAwait( false );
                            // Both streams are closed first so that TrimFileIfNeeded can reopen
                            // the file exclusively with FileMode.Create.
                            fs.Close();
                            writer.Dispose();
                            fs.Dispose();

                            TrimFileIfNeeded();

                            // Append continues after the kept tail. If the trim failed and changed
                            // nothing, writing simply resumes at the end of the file.
                            fs = new FileStream(
                                _filePath,
                                FileMode.Append,
                                FileAccess.Write,
                                FileShare.ReadWrite,
                                FileStreamBufferSize,
                                FileOptions.Asynchronous | FileOptions.SequentialScan
                            );

                            writer = new StreamWriter( fs, _encoding, FileStreamBufferSize, leaveOpen: true );
                        }
                    }
                }
                // ================================================
            }
            catch (OperationCanceledException) {
            }
            catch (Exception) {
            }
            finally {
                // Each dispose is guarded separately, so a failure in the writer does not leave
                // the file stream open; leaveOpen means the writer never closes fs itself.
                try {
                    writer?.Dispose();
                }
                catch { }

                try {
                    fs?.Dispose();
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReturnWriteCommandBuffer(in LogCommand command) {
            // Only Write commands carry a pooled array.
            if( command.Buffer is null || command.Kind != LogCommandKind.Write ) {
                return;
            }

            ArrayPool<byte>.Shared.Return( command.Buffer );
        }

        private enum LogCommandKind {
            Write,
            Flush,
            Close,
            Dispose
        }

        /// <summary>
        /// An immutable command passed through the channel: Write uses Buffer and Count, while
        /// Flush and Dispose use Completion.
        /// </summary>
        private readonly struct LogCommand {
            private readonly LogCommandKind _kind;
            private readonly byte[] _buffer;
            private readonly int _count;
            private readonly TaskCompletionSource<bool> _completion;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal LogCommand(LogCommandKind kind, byte[] buffer, int count, TaskCompletionSource<bool> completion) {
                _kind = kind;
                _buffer = buffer;
                _count = count;
                _completion = completion;
            }

            public LogCommandKind Kind {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => _kind;
            }

            public byte[] Buffer {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => _buffer;
            }

            public int Count {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => _count;
            }

            public TaskCompletionSource<bool> Completion {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => _completion;
            }
        }
    }
}
