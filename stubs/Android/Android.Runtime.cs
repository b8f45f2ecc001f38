// Stand-in for Mono.Android's Android.Runtime: JNI handle ownership, IJavaObject, the unhandled
// exception event, [GeneratedEnum], and a small JNI (JNIEnv) that resolves handles to the stand-in's
// objects and calls their [Export]ed methods by Java name.
using System.Reflection;
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }

        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        /// <summary>Offers an unhandled exception to the app's handlers; returns whether one handled it.</summary>
        internal static bool RaiseUnhandled(Exception exception)
        {
            var args = new RaiseThrowableEventArgs(exception);
            UnhandledExceptionRaiser?.Invoke(null, args);
            return args.Handled;
        }
    }

    public struct JValue
    {
        public JValue(int value)
        {
            Value = value;
        }

        public JValue(long value)
        {
            Value = value;
        }

        public JValue(bool value)
        {
            Value = value;
        }

        public JValue(Java.Lang.Object value)
        {
            Value = value;
        }

        internal object Value { get; }
    }

    public static class JNIEnv
    {
        private static readonly List<MethodInfo> Methods = new();

        /// <summary>Finds the method of the class that is exported under the Java name.</summary>
        public static IntPtr GetMethodID(IntPtr jclass, string name, string signature)
        {
            if (JniHandles.Get(jclass) is not Java.Lang.Class cls)
                throw new ArgumentException("Not a class handle.", nameof(jclass));
            // The signature is not matched: the first method with the Java name is taken, so
            // overloads are not told apart, unlike JNI.
            var method = cls.Type
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => (m.GetCustomAttribute<ExportAttribute>()?.Name ?? m.Name) == name)
                ?? throw new Java.Lang.Throwable($"java.lang.NoSuchMethodError: no non-static method \"{cls.Name}.{name}{signature}\"");
            lock (Methods)
            {
                Methods.Add(method);
                return Methods.Count;
            }
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
        {
            var target = JniHandles.Get(jobject) ?? throw new Java.Lang.NullPointerException("Attempt to invoke a method on a null object reference");
            MethodInfo method;
            lock (Methods)
                method = Methods[(int)jmethod - 1];
            var parameters = method.GetParameters();
            var arguments = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                arguments[i] = Convert.ChangeType(parms[i].Value, parameters[i].ParameterType);
            try
            {
                return method.Invoke(target, arguments) is Java.Lang.Object result ? result.Handle : IntPtr.Zero;
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }
    }

    /// <summary>The handle table: a handle stands for one live stand-in object.</summary>
    internal static class JniHandles
    {
        /// <summary>
        /// A handle does not keep its object alive here, so it can resolve to null after
        /// collection; a JNI global reference keeps its object alive.
        /// </summary>
        private static readonly Dictionary<IntPtr, WeakReference<Java.Lang.Object>> Table = new();
        private static long s_next = 0x1000;

        internal static IntPtr Add(Java.Lang.Object obj)
        {
            var handle = (IntPtr)Interlocked.Increment(ref s_next);
            Register(handle, obj);
            return handle;
        }

        internal static void Register(IntPtr handle, Java.Lang.Object obj)
        {
            lock (Table)
                Table[handle] = new WeakReference<Java.Lang.Object>(obj);
        }

        internal static void Remove(IntPtr handle)
        {
            lock (Table)
                Table.Remove(handle);
        }

        internal static Java.Lang.Object Get(IntPtr handle)
        {
            lock (Table)
                return Table.TryGetValue(handle, out var weak) && weak.TryGetTarget(out var obj) ? obj : null;
        }
    }
}
