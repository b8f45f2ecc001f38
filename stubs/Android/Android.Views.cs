// Stand-in for Mono.Android's Android.Views and Android.Views.InputMethods: the activity window and
// its decor view, window flags, the Choreographer's frame callbacks (about 60 per second on the main
// thread), and the input method manager (there is no soft keyboard on the text screen).
using System.Diagnostics;
using Android.OS;

namespace Android.Views
{
    public enum ImportantForAutofill
    {
        Auto = 0,
        Yes = 1,
        No = 2,
        YesExcludeDescendants = 4,
        NoExcludeDescendants = 8,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x80,
    }

    public class View : Java.Lang.Object
    {
        public ImportantForAutofill ImportantForAutofill { get; set; }

        public IBinder WindowToken { get; internal set; }
    }

    public class Window : Java.Lang.Object
    {
        public Window()
        {
            DecorView = new View { WindowToken = new Binder() };
        }

        public View DecorView { get; }

        internal WindowManagerFlags Flags { get; private set; }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            Flags = (Flags & ~mask) | (flags & mask);
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
            Flags &= ~flags;
        }
    }

    public sealed class Choreographer : Java.Lang.Object
    {
        private static readonly TimeSpan FrameInterval = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
        private static Choreographer s_instance;
        private readonly HashSet<IFrameCallback> _posted = new();

        private Choreographer()
        {
        }

        /// <summary>The main thread's choreographer.</summary>
        public static Choreographer Instance => s_instance ??= new Choreographer();

        /// <summary>Calls the callback once, at the next frame, on the main thread.</summary>
        public void PostFrameCallback(IFrameCallback callback)
        {
            lock (_posted)
                _posted.Add(callback);
            Looper.MainLooper.PostDelayed(FrameInterval, () =>
            {
                bool due;
                lock (_posted)
                    due = _posted.Remove(callback);
                if (due)
                    callback.DoFrame((long)(Stopwatch.GetTimestamp() * (1_000_000_000.0 / Stopwatch.Frequency)));
            });
        }

        public void RemoveFrameCallback(IFrameCallback callback)
        {
            lock (_posted)
                _posted.Remove(callback);
        }

        public interface IFrameCallback : Android.Runtime.IJavaObject
        {
            void DoFrame(long frameTimeNanos);
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
    }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>There is no soft keyboard to hide, so nothing changes (false, as Android answers then).</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}
