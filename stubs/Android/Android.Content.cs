// Stand-in for Mono.Android's Android.Content, Android.Content.PM and Android.Content.Res: the context
// (system services, package info, content resolver, broadcasts, starting activities), intents and
// intent filters, broadcast receivers, and the enums and constants the callers use.
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Java.Util.Concurrent;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string WifiService = "wifi";
        public const string LocationService = "location";
        public const string PowerService = "power";

        private static readonly Dictionary<string, Java.Lang.Object> Services = new();
        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> Receivers = new();

        protected Context()
        {
        }

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public PackageManager PackageManager => PackageManager.Instance;

        public string PackageName => PackageManager.Instance.OwnPackageName;

        public ContentResolver ContentResolver => ContentResolver.Instance;

        public Resources Resources => Resources.Instance;

        /// <summary>Runs work on the main thread.</summary>
        public IExecutor MainExecutor => Looper.MainLooper.Executor;

        public Java.Lang.Object GetSystemService(string name)
        {
            lock (Services)
            {
                if (!Services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                        WifiService => new Android.Net.Wifi.WifiManager(),
                        LocationService => new Android.Locations.LocationManager(),
                        PowerService => new Android.OS.PowerManager(),
                        _ => null,
                    };
                    if (service != null)
                        Services[name] = service;
                }
                return service;
            }
        }

        /// <summary>No other activity can be shown on the text screen: the request is printed.</summary>
        public void StartActivity(Intent intent)
        {
            Console.WriteLine($"[activity] start: {intent.Action}{(intent.Data != null ? " " + intent.Data : "")}");
        }

        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Receivers)
                Receivers.Add((receiver, filter));
            return null;
        }

        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Receivers)
                Receivers.RemoveAll(r => r.Receiver == receiver);
        }

        /// <summary>Delivers the intent to the registered receivers whose filter has its action, on the main thread.</summary>
        public void SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> targets;
            lock (Receivers)
                targets = Receivers.Where(r => r.Filter.HasAction(intent.Action)).Select(r => r.Receiver).ToList();
            var context = Android.App.Application.Context;
            foreach (var receiver in targets)
                Looper.MainLooper.Post(() => receiver.OnReceive(context, intent));
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            _actions.Add(action);
        }

        public void AddAction(string action) => _actions.Add(action);

        internal bool HasAction(string action) => _actions.Contains(action);
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        NewTask = 0x10000000,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";

        private readonly Dictionary<string, object> _extras = new();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; private set; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        internal Intent ChooserTarget { get; private set; }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser) { ChooserTarget = target };
            chooser._extras["android.intent.extra.TITLE"] = title;
            return chooser;
        }

        internal Intent PutExtra(string name, object value)
        {
            _extras[name] = value;
            return this;
        }

        public Java.Lang.Object GetParcelableExtra(string name) =>
            _extras.TryGetValue(name, out var value) ? value as Java.Lang.Object : null;

        public string GetStringExtra(string name) =>
            _extras.TryGetValue(name, out var value) ? value as string : null;
    }

    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new();

        /// <summary>Opens the content a file: URI names; other schemes have no provider here.</summary>
        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            if (uri.Scheme != "file")
                throw new FileNotFoundException("No content provider: " + uri);
            return File.OpenRead(uri.Path);
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        Density = 0x1000,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        None = 0,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
        public int VersionCode { get; internal set; }
    }

    /// <summary>Knows one package, the app's own; its name and version are the host's AppInfo.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new();

        internal string OwnPackageName
        {
            get
            {
                try
                {
                    return Microsoft.Maui.ApplicationModel.AppInfo.Current.PackageName;
                }
                catch (Exception)
                {
                    return System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name?.ToLowerInvariant() ?? "app";
                }
            }
        }

        public PackageInfo GetPackageInfo(string packageName, Android.Content.PM.PackageInfoFlags flags) => GetPackageInfo(packageName);

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => GetPackageInfo(packageName);

        private PackageInfo GetPackageInfo(string packageName)
        {
            // Any package but the app's own throws NameNotFoundException, as if it were not
            // installed, where Android would describe any installed package.
            if (packageName != OwnPackageName)
                throw new NameNotFoundException(packageName);
            string version;
            try
            {
                version = Microsoft.Maui.ApplicationModel.AppInfo.Current.VersionString;
            }
            catch (Exception)
            {
                version = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "1.0";
            }
            var parsed = System.Version.TryParse(version, out var v) ? v : new System.Version(1, 0);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = version,
                VersionCode = parsed.Major * 10000 + parsed.Minor * 100 + Math.Max(0, parsed.Build),
            };
        }

        public sealed class PackageInfoFlags : Java.Lang.Object
        {
            private PackageInfoFlags(long value)
            {
                Value = value;
            }

            public long Value { get; }

            public static PackageInfoFlags Of(long value) => new(value);
        }

        public class NameNotFoundException : Java.Lang.Throwable
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new();
    }
}
