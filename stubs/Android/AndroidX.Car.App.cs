// Stand-in for Android Auto's car app library (AndroidX.Car.App, .Model, .Constraints): a car
// session with its lifecycle, the screen stack (ScreenManager) and the host's content limits.
// AndroidHost.StartCarSession plays the car host's part: it asks the service for a session, takes
// its first screen and moves its lifecycle to resumed.
using Android.Content;
using AndroidX.Car.App.Constraints;

namespace AndroidX.Car.App
{
    public sealed class CarContext : Java.Lang.Object
    {
        internal CarContext()
        {
            ScreenManager = new ScreenManager();
            ConstraintManager = new ConstraintManager();
        }

        internal ScreenManager ScreenManager { get; }

        internal ConstraintManager ConstraintManager { get; }

        public Java.Lang.Object GetCarService(Java.Lang.Class serviceClass)
        {
            if (serviceClass.Type == typeof(ScreenManager))
                return ScreenManager;
            if (serviceClass.Type == typeof(ConstraintManager))
                return ConstraintManager;
            throw new ArgumentException("Car service not found: " + serviceClass.Name);
        }
    }

    public abstract class Session : Java.Lang.Object
    {
        protected Session()
        {
            CarContext = new CarContext();
            Lifecycle = new AndroidX.Lifecycle.Lifecycle();
        }

        public CarContext CarContext { get; }

        public AndroidX.Lifecycle.Lifecycle Lifecycle { get; }

        public abstract Screen OnCreateScreen(Intent intent);
    }

    public interface IOnScreenResultListener : Android.Runtime.IJavaObject
    {
        void OnScreenResult(Java.Lang.Object result);
    }

    public abstract class Screen : Java.Lang.Object
    {
        protected Screen(CarContext carContext)
        {
            CarContext = carContext;
        }

        public CarContext CarContext { get; }

        public ScreenManager ScreenManager => CarContext.ScreenManager;

        /// <summary>Asks for a new template: the car host draws the top screen again.</summary>
        public void Invalidate()
        {
            if (ScreenManager.Top == this)
                Draw();
        }

        /// <summary>The template the car host drew last.</summary>
        internal AndroidX.Car.App.Model.ITemplate Template { get; private set; }

        internal void Draw()
        {
            Template = OnGetTemplate();
        }

        public abstract AndroidX.Car.App.Model.ITemplate OnGetTemplate();
    }

    public sealed class ScreenManager : Java.Lang.Object
    {
        private readonly Stack<Screen> _stack = new();

        internal ScreenManager()
        {
        }

        public Screen Top => _stack.Count > 0 ? _stack.Peek() : null;

        public void Push(Screen screen)
        {
            _stack.Push(screen);
            screen.Draw();
        }

        /// <summary>Pops the top screen; the root screen stays.</summary>
        public void Pop()
        {
            if (_stack.Count <= 1)
                return;
            _stack.Pop();
            Top.Draw();
        }
    }

    public abstract class CarAppService : Java.Lang.Object
    {
        public abstract Validation.HostValidator CreateHostValidator();

        public abstract Session OnCreateSession();
    }
}

namespace AndroidX.Car.App.Validation
{
    public sealed class HostValidator : Java.Lang.Object
    {
        private HostValidator()
        {
        }

        public static HostValidator AllowAllHostsValidator { get; } = new();
    }
}

namespace AndroidX.Car.App.Model
{
    public interface ITemplate : Android.Runtime.IJavaObject
    {
    }

    public interface IOnClickListener : Android.Runtime.IJavaObject
    {
        void OnClick();
    }
}

namespace AndroidX.Car.App.Constraints
{
    /// <summary>The car host's limits on list and pane sizes (those of a typical head unit).</summary>
    public sealed class ConstraintManager : Java.Lang.Object
    {
        public const int ContentLimitTypeList = 0;
        public const int ContentLimitTypeGrid = 1;
        public const int ContentLimitTypePlace = 2;
        public const int ContentLimitTypeRouteList = 3;
        public const int ContentLimitTypePane = 4;

        internal ConstraintManager()
        {
        }

        public int GetContentLimit(int contentLimitType) => contentLimitType == ContentLimitTypePane ? 4 : 6;
    }
}
