// Stand-in for the AndroidX bindings: AndroidX.Fragment.App (the fragment manager and its lifecycle
// callbacks; the text screen has no fragments, so they are kept and never called), AndroidX.Lifecycle
// (a lifecycle that calls its observers' [Lifecycle.Event.X] methods when its state moves) and
// AndroidX.Core.Content.ContextCompat (every permission is granted on this machine).
using System.Reflection;
using Android.Content;
using Android.OS;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly List<(FragmentLifecycleCallbacks Callbacks, bool Recursive)> _callbacks = new();

        public void RegisterFragmentLifecycleCallbacks(FragmentLifecycleCallbacks callbacks, bool recursive)
        {
            _callbacks.Add((callbacks, recursive));
        }

        public abstract class FragmentLifecycleCallbacks : Java.Lang.Object
        {
            public virtual void OnFragmentCreated(FragmentManager fm, Fragment f, Bundle savedInstanceState)
            {
            }

            public virtual void OnFragmentDestroyed(FragmentManager fm, Fragment f)
            {
            }

            public virtual void OnFragmentResumed(FragmentManager fm, Fragment f)
            {
            }

            public virtual void OnFragmentPaused(FragmentManager fm, Fragment f)
            {
            }
        }
    }
}

namespace AndroidX.Lifecycle
{
    public interface ILifecycleObserver : Android.Runtime.IJavaObject
    {
    }

    public class Lifecycle : Java.Lang.Object
    {
        private readonly List<ILifecycleObserver> _observers = new();

        public enum State
        {
            Destroyed,
            Initialized,
            Created,
            Started,
            Resumed,
        }

        public State CurrentState { get; private set; } = State.Initialized;

        /// <summary>Adds the observer and brings it up to the current state (its OnCreate, OnStart... are called).</summary>
        public void AddObserver(ILifecycleObserver observer)
        {
            _observers.Add(observer);
            for (var s = State.Created; s <= CurrentState; s++)
                Dispatch(observer, UpEvent(s));
        }

        public void RemoveObserver(ILifecycleObserver observer) => _observers.Remove(observer);

        /// <summary>Moves the state one step at a time, calling the observers' methods for each event.</summary>
        internal void MoveTo(State target)
        {
            while (CurrentState != target)
            {
                Type ev;
                if (CurrentState < target)
                {
                    CurrentState++;
                    ev = UpEvent(CurrentState);
                }
                else
                {
                    ev = DownEvent(CurrentState);
                    CurrentState = CurrentState == State.Created ? State.Destroyed : CurrentState - 1;
                }
                foreach (var observer in _observers.ToList())
                    Dispatch(observer, ev);
                if (CurrentState == State.Destroyed)
                    break;
            }
        }

        private static Type UpEvent(State state) => state switch
        {
            State.Created => typeof(Event.OnCreateAttribute),
            State.Started => typeof(Event.OnStartAttribute),
            _ => typeof(Event.OnResumeAttribute),
        };

        private static Type DownEvent(State state) => state switch
        {
            State.Resumed => typeof(Event.OnPauseAttribute),
            State.Started => typeof(Event.OnStopAttribute),
            _ => typeof(Event.OnDestroyAttribute),
        };

        private static void Dispatch(ILifecycleObserver observer, Type eventAttribute)
        {
            foreach (var method in observer.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.IsDefined(eventAttribute) && method.GetParameters().Length == 0)
                    method.Invoke(observer, null);
            }
        }

        /// <summary>The lifecycle events, used as attributes on an observer's methods.</summary>
        public static class Event
        {
            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnCreateAttribute : Attribute { }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnStartAttribute : Attribute { }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnResumeAttribute : Attribute { }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnPauseAttribute : Attribute { }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnStopAttribute : Attribute { }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnDestroyAttribute : Attribute { }
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>The headless host asks no user: every permission is granted.</summary>
        public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission) =>
            Android.Content.PM.Permission.Granted;
    }
}
