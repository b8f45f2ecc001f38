// Stand-in for what Android itself does to start an app (the process, the Application, the launcher
// activity and its lifecycle, the Android Auto host and the car's screen): a start program calls
// these, then the headless host runs the app's window on the text screen.
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Car.App;
using Microsoft.Maui;

namespace Android.Runtime
{
    public static class AndroidHost
    {
        /// <summary>
        /// Starts the app as Android does and runs it on the text screen (never returns): the host is
        /// installed, the application is made and created, the launcher activity is created and resumed.
        /// </summary>
        public static void Start<TApplication, TActivity>(string name, string version)
            where TApplication : MauiApplication
            where TActivity : MauiAppCompatActivity, new()
        {
            Install(name, version);
            var app = CreateApplication<TApplication>();
            var activity = new TActivity();
            Create(activity, null);
            Resume(activity);
            HeadlessHost.Host.Run(app.Application, app.Services);
        }

        /// <summary>
        /// Installs the headless host on the calling thread (the main thread from now on) and routes
        /// unobserved task exceptions, unhandled exceptions and the exceptions that escape a handler on the
        /// UI loop to AndroidEnvironment.UnhandledExceptionRaiser.
        /// </summary>
        public static void Install(string name, string version)
        {
            HeadlessHost.Host.Install(name, version);
            Looper.PrepareMainLooper();
            TaskScheduler.UnobservedTaskException += (_, e) =>
            {
                if (AndroidEnvironment.RaiseUnhandled(e.Exception.InnerException ?? e.Exception))
                    e.SetObserved();
            };
            HeadlessHost.Host.UnhandledException += ex => AndroidEnvironment.RaiseUnhandled(ex);
            AppDomain.CurrentDomain.UnhandledException += (_, e) =>
            {
                if (e.ExceptionObject is Exception ex)
                    AndroidEnvironment.RaiseUnhandled(ex);
            };
        }

        /// <summary>Makes the application through its (IntPtr, JniHandleOwnership) constructor and calls its OnCreate.</summary>
        public static TApplication CreateApplication<TApplication>() where TApplication : MauiApplication
        {
            var app = (TApplication)Activator.CreateInstance(typeof(TApplication), IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            app.OnCreate();
            return app;
        }

        public static void Create(Activity activity, Bundle savedInstanceState) => activity.PerformCreate(savedInstanceState);

        public static void NewIntent(Activity activity, Intent intent) => activity.PerformNewIntent(intent);

        public static void Resume(Activity activity) => activity.PerformResume();

        public static void Pause(Activity activity) => activity.PerformPause();

        public static void ActivityResult(Activity activity, int requestCode, Result resultCode, Intent data) =>
            activity.PerformActivityResult(requestCode, resultCode, data);

        public static void RequestPermissionsResult(Activity activity, int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) =>
            activity.PerformRequestPermissionsResult(requestCode, permissions, grantResults);

        /// <summary>Connects a car as the Android Auto host does: a session from the service, its first screen, then created, started and resumed.</summary>
        public static Session StartCarSession(CarAppService service)
        {
            var session = service.OnCreateSession();
            session.Lifecycle.MoveTo(AndroidX.Lifecycle.Lifecycle.State.Created);
            var screen = session.OnCreateScreen(new Intent());
            session.CarContext.ScreenManager.Push(screen);
            session.Lifecycle.MoveTo(AndroidX.Lifecycle.Lifecycle.State.Resumed);
            return session;
        }

        /// <summary>
        /// Plugs a car in once the app runs (a few seconds after the start) and drives its screen by the
        /// script: steps split by ';', each a title to tap, "back", or "wait MS"; 1.5 s pass between steps.
        /// Each step and each screen drawn is printed ("[car] ..."). The session stays connected afterwards.
        /// </summary>
        public static void RunCarScript(CarAppService service, string script)
        {
            new Thread(() =>
            {
                Thread.Sleep(3000);
                Session session = null;
                OnMain(() => session = StartCarSession(service));
                foreach (var step in script.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    Thread.Sleep(1500);
                    if (step.StartsWith("wait ") && int.TryParse(step[5..], out var ms))
                    {
                        Thread.Sleep(ms);
                        continue;
                    }
                    Console.WriteLine("[car] > " + step);
                    OnMain(() =>
                    {
                        var error = AndroidX.Car.App.Model.CarScreen.Tap(session, step);
                        if (error != null)
                            Console.WriteLine("[car] ! " + error);
                    });
                }
            }) { IsBackground = true, Name = "Android Auto host" }.Start();
        }

        private static void OnMain(System.Action action)
        {
            Microsoft.Maui.Dispatching.IDispatcher dispatcher;
            while ((dispatcher = Microsoft.Maui.Controls.Application.Current?.Dispatcher) == null)
                Thread.Sleep(100);
            using var done = new ManualResetEventSlim();
            dispatcher.Dispatch(() =>
            {
                try { action(); }
                finally { done.Set(); }
            });
            done.Wait();
        }

        /// <summary>Disconnects the car: the session is paused, stopped and destroyed.</summary>
        public static void StopCarSession(Session session) => session.Lifecycle.MoveTo(AndroidX.Lifecycle.Lifecycle.State.Destroyed);
    }
}
