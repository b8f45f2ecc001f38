// Stand-in for Mono.Android's Java.Lang: the Java object base class (with a handle the JNI stand-in
// resolves), Class, String, Runnable, JavaSystem and the Java exception types the callers catch.
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        private IntPtr _handle;

        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            // IntPtr.Zero is what a start program passes: a handle is then given on first use.
            _handle = handle;
            if (handle != IntPtr.Zero)
                JniHandles.Register(handle, this);
        }

        public IntPtr Handle
        {
            get
            {
                if (_handle == IntPtr.Zero)
                    _handle = JniHandles.Add(this);
                return _handle;
            }
        }

        public Class Class => Class.FromType(GetType());

        /// <summary>
        /// The ownership argument is ignored, and a handle not in the table gives null rather than
        /// a new wrapper as Mono.Android makes.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return JniHandles.Get(handle) as T;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_handle != IntPtr.Zero)
                JniHandles.Remove(_handle);
            _handle = IntPtr.Zero;
        }
    }

    public sealed class Class : Object
    {
        private static readonly Dictionary<Type, Class> Classes = new();

        private Class(Type type)
        {
            Type = type;
        }

        internal Type Type { get; }

        /// <summary>
        /// Gives the .NET type name, not the Java class name Android gives.
        /// </summary>
        public string Name => Type.FullName ?? Type.Name;

        public static Class FromType(Type type)
        {
            lock (Classes)
            {
                if (!Classes.TryGetValue(type, out var cls))
                    Classes[type] = cls = new Class(type);
                return cls;
            }
        }
    }

    public interface ICharSequence : IJavaObject, IDisposable
    {
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string _value;

        public String(string value)
        {
            _value = value ?? "";
        }

        public override string ToString() => _value;
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        private readonly Action _action;

        public Runnable(Action action)
        {
            _action = action;
        }

        public void Run() => _action();
    }

    public static class JavaSystem
    {
        /// <summary>Ends the process, as System.exit does.</summary>
        public static void Exit(int status)
        {
            Console.Out.Flush();
            Environment.Exit(status);
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
    }

    public class RuntimeException : Throwable
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }

    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
    }

    public class SecurityException : RuntimeException
    {
        public SecurityException() { }
        public SecurityException(string message) : base(message) { }
    }

    public class ClassNotFoundException : Throwable
    {
        public ClassNotFoundException() { }
        public ClassNotFoundException(string message) : base(message) { }
    }

    public class NoClassDefFoundError : Throwable
    {
        public NoClassDefFoundError() { }
        public NoClassDefFoundError(string message) : base(message) { }
    }
}
