// Stand-in for what Android / iOS do for a MAUI app: the UI thread and its dispatcher, the
// Essentials (through MAUI's internal static hooks), the window made from the application, and a
// text screen over that window (see TextScreen).
#pragma warning disable CS0612 // named font sizes are obsolete in MAUI but still asked of the platform
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Storage;

namespace HeadlessHost;

public static class Host
{
    private static MainLoop? s_loop;

    internal static MainLoop Loop => s_loop ?? throw new InvalidOperationException("Host.Install has not been called.");

    /// <summary>
    /// An exception that escaped a handler on the UI thread (on a device the app would crash
    /// there): the platform's crash path (the Android stand-in's AndroidEnvironment, the iOS stand-in's app delegate) subscribes.
    /// The text screen keeps running after it.
    /// </summary>
    public static event Action<Exception>? UnhandledException;

    internal static void RaiseUnhandled(Exception exception) => UnhandledException?.Invoke(exception);

    /// <summary>
    /// Makes the calling thread the UI thread and installs the dispatcher and the Essentials.
    /// Call it before MauiProgram.CreateMauiApp(), on the thread that will call Run.
    /// </summary>
    public static void Install(string appName, string version)
    {
        if (s_loop != null)
            throw new InvalidOperationException("Host.Install was already called.");
        var loop = new MainLoop(Thread.CurrentThread);
        s_loop = loop;
        SynchronizationContext.SetSynchronizationContext(new LoopSynchronizationContext(loop));
        DispatcherProvider.SetCurrent(new LoopDispatcherProvider(loop));

        var dataFolder = Path.GetFullPath(Environment.GetEnvironmentVariable("HEADLESS_DATA") is { Length: > 0 } data ? data : ".headless-data");
        Directory.CreateDirectory(dataFolder);
        var packageFolder = Environment.GetEnvironmentVariable("HEADLESS_APP_PACKAGE") is { Length: > 0 } package ? package : AppContext.BaseDirectory;
        var platform = Environment.GetEnvironmentVariable("HEADLESS_PLATFORM") is { Length: > 0 } name ? name : "Headless";

        var essentials = typeof(Preferences).Assembly;
        var preferences = new FilePreferences(Path.Combine(dataFolder, "preferences.json"));
        var appInfo = new PlainAppInfo(appName, version);
        Hook(essentials, "Microsoft.Maui.ApplicationModel.MainThread", "SetCustomImplementation",
            new Func<bool>(() => loop.IsLoopThread), new Action<Action>(loop.Post));
        Hook(essentials, "Microsoft.Maui.Storage.Preferences", "SetDefault", preferences);
        Hook(essentials, "Microsoft.Maui.Storage.FileSystem", "SetCurrent", new FolderFileSystem(dataFolder, packageFolder));
        Hook(essentials, "Microsoft.Maui.ApplicationModel.AppInfo", "SetCurrent", appInfo);
        Hook(essentials, "Microsoft.Maui.Devices.DeviceInfo", "SetCurrent", new PlainDeviceInfo(platform));
        Hook(essentials, "Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard", "SetDefault", new MemoryClipboard());
        Hook(essentials, "Microsoft.Maui.ApplicationModel.Launcher", "SetDefault", new PrintingLauncher());
        Hook(essentials, "Microsoft.Maui.ApplicationModel.DataTransfer.Share", "SetDefault", new PrintingShare());
        Hook(essentials, "Microsoft.Maui.Storage.FilePicker", "SetDefault", new EnvironmentFilePicker());
        Hook(essentials, "Microsoft.Maui.Networking.Connectivity", "SetCurrent", new AlwaysOnlineConnectivity());
        Hook(essentials, "Microsoft.Maui.Devices.HapticFeedback", "SetDefault", new PrintingHapticFeedback());
        // MAUI's own version tracking, kept in the preferences above.
        var versionTracking = Activator.CreateInstance(
            essentials.GetType("Microsoft.Maui.ApplicationModel.VersionTrackingImplementation", throwOnError: true)!,
            preferences, appInfo)!;
        Hook(essentials, "Microsoft.Maui.ApplicationModel.VersionTracking", "SetDefault", versionTracking);
        // Named font sizes ("Large", "Title"...) are answered by the platform.
        DependencyService.Register<Microsoft.Maui.Controls.Internals.IFontNamedSizeService, NamedFontSizes>();
    }

    sealed class NamedFontSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Medium => 16, NamedSize.Large => 20,
            NamedSize.Caption => 12, NamedSize.Header => 24, NamedSize.Title => 28, NamedSize.Subtitle => 18,
            _ => 14,
        };
    }

    /// <summary>Creates the app's window as a platform would and runs the text screen until quit or end of input.</summary>
    public static void Run(MauiApp app) =>
        Run(app.Services.GetRequiredService<IApplication>(), app.Services);

    /// <summary>The same for a head that already holds its application and services.</summary>
    public static void Run(IApplication application, IServiceProvider services)
    {
        var loop = Loop;
        if (!loop.IsLoopThread)
            throw new InvalidOperationException("Host.Run must be called on the thread that called Host.Install.");

        IPlatformApplication.Current ??= new HeadlessPlatformApplication(application, services);
        var appContext = new MauiContext(services);
        if (application.Handler == null)
            application.Handler = new HeadlessHandler(appContext);

        var dialogs = new Dialogs();
        var windowContext = new MauiContext(new WindowServices(services.CreateScope().ServiceProvider, dialogs));
        var window = application.CreateWindow(new ActivationState(appContext));
        window.Handler = new HeadlessHandler(windowContext);
        window.Created();
        window.Activated();

        new TextScreen(loop, (Window)window, windowContext, dialogs).Run();
    }

    private static void Hook(Assembly assembly, string typeName, string methodName, params object[] arguments)
    {
        var type = assembly.GetType(typeName, throwOnError: true)!;
        var method = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
            ?? throw new MissingMethodException(typeName, methodName);
        method.Invoke(null, arguments);
    }

    private sealed class HeadlessPlatformApplication : IPlatformApplication
    {
        public HeadlessPlatformApplication(IApplication application, IServiceProvider services)
        {
            Application = application;
            Services = services;
        }

        public IServiceProvider Services { get; }

        public IApplication Application { get; }
    }
}
