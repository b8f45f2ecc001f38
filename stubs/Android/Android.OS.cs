// Stand-in for Mono.Android's Android.OS: Bundle, IBinder, Build (the device the app runs on),
// Looper, whose main looper is the headless host's UI thread, and PowerManager (battery optimisation).
using Java.Util.Concurrent;
using Microsoft.Maui.Dispatching;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    /// <summary>The power service: no app is exempt from battery optimisation here (Android's default for an installed app).</summary>
    public class PowerManager : Java.Lang.Object
    {
        internal PowerManager()
        {
        }

        public bool IsIgnoringBatteryOptimizations(string packageName) => false;
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public enum BuildVersionCodes
    {
        M = 23,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
        UpsideDownCake = 34,
    }

    public static class Build
    {
        public static string Manufacturer => "Headless";

        public static string Model => "Text screen";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }

    /// <summary>A thread's message loop; here only the main one, which posts to the host's dispatcher.</summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static Looper s_main;
        private readonly IDispatcher _dispatcher;

        private Looper(IDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
            Executor = new LooperExecutor(this);
        }

        /// <summary>The main thread's looper; made on first use from the calling thread's dispatcher (AndroidHost makes it on the UI thread).</summary>
        public static Looper MainLooper => s_main ??= new Looper(Dispatcher.GetForCurrentThread());

        internal IExecutor Executor { get; }

        internal static void PrepareMainLooper()
        {
            s_main = new Looper(Dispatcher.GetForCurrentThread());
        }

        internal void Post(Action action)
        {
            if (_dispatcher != null)
                _dispatcher.Dispatch(action);
            else
                ThreadPool.QueueUserWorkItem(_ => action());
        }

        internal void PostDelayed(TimeSpan delay, Action action)
        {
            if (_dispatcher != null)
                _dispatcher.DispatchDelayed(delay, action);
            else
                Task.Delay(delay).ContinueWith(_ => action());
        }

        private sealed class LooperExecutor : Java.Lang.Object, IExecutor
        {
            private readonly Looper _looper;

            public LooperExecutor(Looper looper)
            {
                _looper = looper;
            }

            public void Execute(Java.Lang.IRunnable command) => _looper.Post(command.Run);
        }
    }
}
