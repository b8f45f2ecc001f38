// Stand-in for Mono.Android's Android.App: the manifest attributes, Application (the app context),
// Activity with its lifecycle (driven by AndroidHost), activity results, and
// Microsoft.Maui.ApplicationModel.Platform.CurrentActivity, which MAUI has only on Android.
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool EnableOnBackInvokedCallback { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Resource { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    /// <summary>Only the target of an alias in the callers.</summary>
    public class AlertDialog : Java.Lang.Object
    {
    }

    public class Application : Context
    {
        private static Context s_context;

        public Application()
        {
            s_context = this;
        }

        public Application(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            s_context = this;
        }

        /// <summary>The application's context (a plain one until the app's Application is made).</summary>
        public static Context Context => s_context ??= new Application();

        public virtual void OnCreate()
        {
        }
    }

    public class Activity : Context
    {
        /// <summary>The activity that was last resumed (or created), as MAUI's Platform.CurrentActivity.</summary>
        internal static Activity Current { get; private set; }

        public Activity()
        {
            Window = new Android.Views.Window();
        }

        public Android.Views.Window Window { get; }

        /// <summary>No view has input focus on the text screen.</summary>
        public Android.Views.View CurrentFocus => null;

        public bool IsFinishing { get; private set; }

        public void FinishAndRemoveTask()
        {
            IsFinishing = true;
            if (Current == this)
                Current = null;
            Console.WriteLine("[activity] finished and removed from recents: " + GetType().Name);
        }

        /// <summary>
        /// Starts the activity the intent names; its answer comes back through OnActivityResult on the
        /// main thread. The content picker answers with the file named by HEADLESS_PICK_FILE (cancelled
        /// without one); the Bluetooth enable request is granted; anything else is cancelled.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            var target = intent.Action == Intent.ActionChooser ? intent.ChooserTarget ?? intent : intent;
            Console.WriteLine($"[activity] start for result {requestCode}: {target.Action}");
            Result result = Result.Canceled;
            Intent data = null;
            if (target.Action == Intent.ActionGetContent)
            {
                var file = Environment.GetEnvironmentVariable("HEADLESS_PICK_FILE");
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                {
                    result = Result.Ok;
                    data = new Intent();
                    data.SetData(Android.Net.Uri.FromFile(Path.GetFullPath(file)));
                }
            }
            else if (target.Action == Android.Bluetooth.BluetoothAdapter.ActionRequestEnable)
            {
                Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Enable();
                result = Result.Ok;
            }
            Looper.MainLooper.Post(() => PerformActivityResult(requestCode, result, data));
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            Current = this;
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnResume()
        {
            Current = this;
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        internal void PerformRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) =>
            OnRequestPermissionsResult(requestCode, permissions, grantResults);
    }

    /// <summary>MAUI's Platform.CurrentActivity, which exists only in MAUI's Android build.</summary>
    public static class MauiPlatformExtensions
    {
        extension(Microsoft.Maui.ApplicationModel.Platform)
        {
            public static Activity CurrentActivity => Activity.Current;
        }
    }
}
