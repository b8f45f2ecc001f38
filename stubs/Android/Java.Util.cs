// Stand-in for Mono.Android's Java.Util (UUID, Date with Java's field meanings), Java.Util.Concurrent
// (IExecutor), Java.IO (BufferedInputStream, IOException), Java.Security and Java.Interop (Export).
namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        private readonly Guid _value;

        private UUID(Guid value)
        {
            _value = value;
        }

        public static UUID FromString(string name) => new(Guid.Parse(name));

        public override string ToString() => _value.ToString();

        public override bool Equals(object obj) => obj is UUID other && other._value == _value;

        public override int GetHashCode() => _value.GetHashCode();
    }

    /// <summary>java.util.Date: Year counts from 1900, Month from 0, Day is the day of the week.</summary>
    public class Date : Java.Lang.Object
    {
        private readonly DateTime _local;

        public Date()
        {
            _local = DateTime.Now;
        }

        public int Year => _local.Year - 1900;
        public int Month => _local.Month - 1;
        public int Day => (int)_local.DayOfWeek;
        public int Hours => _local.Hour;
        public int Minutes => _local.Minute;
        public int Seconds => _local.Second;
    }
}

namespace Java.Util.Concurrent
{
    public interface IExecutor : Android.Runtime.IJavaObject
    {
        void Execute(Java.Lang.IRunnable command);
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Throwable
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(string message, System.Exception inner) : base(message, inner) { }
    }

    /// <summary>Reads from a stream; Available() says how many bytes can be read without blocking.</summary>
    public class BufferedInputStream : Java.Lang.Object
    {
        private Stream _stream;

        public BufferedInputStream(Stream stream)
        {
            _stream = stream ?? throw new ArgumentNullException(nameof(stream));
        }

        public int Available()
        {
            var stream = _stream ?? throw new IOException("Stream closed");
            return stream switch
            {
                Android.Bluetooth.BluetoothSocket.SocketInputStream socketStream => socketStream.Available,
                { CanSeek: true } => (int)Math.Max(0, Math.Min(int.MaxValue, stream.Length - stream.Position)),
                _ => 0,
            };
        }

        public Task<int> ReadAsync(byte[] buffer, int offset, int length)
        {
            var stream = _stream ?? throw new IOException("Stream closed");
            return stream.ReadAsync(buffer, offset, length);
        }

        public void Close()
        {
            var stream = Interlocked.Exchange(ref _stream, null);
            stream?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}

namespace Java.Security
{
    /// <summary>Only the namespace is imported by the callers.</summary>
    public abstract class MessageDigest : Java.Lang.Object
    {
    }
}

namespace Java.Interop
{
    /// <summary>Makes a method callable from Java (here: from the JNI stand-in) under a Java name.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }

        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
