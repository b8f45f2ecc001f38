// Stand-in for MAUI's iOS host (MauiUIApplicationDelegate and the iOS lifecycle events): it builds
// the MauiApp, raises the activation event iOS would raise, and runs the app on the headless host.
using System.Reflection;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.LifecycleEvents;
using UIKit;

namespace Microsoft.Maui
{
    public abstract class MauiUIApplicationDelegate : IPlatformApplication
    {
        protected abstract MauiApp CreateMauiApp();

        public IServiceProvider Services { get; protected set; } = null!;

        public IApplication Application { get; protected set; } = null!;

        internal void Launch(UIApplication application)
        {
            var name = Assembly.GetEntryAssembly()?.GetName();
            HeadlessHost.Host.Install(name?.Name ?? "App", name?.Version?.ToString() ?? "1.0");
            // An exception that escapes a handler on the UI loop reaches the app's unhandled-exception
            // handlers, as one on a background thread does (on iOS the app would end after them).
            HeadlessHost.Host.UnhandledException += System.Runtime.ExceptionServices.ExceptionHandling.RaiseAppDomainUnhandledExceptionEvent;
            var app = CreateMauiApp();
            Services = app.Services;
            Application = Services.GetRequiredService<IApplication>();
            IPlatformApplication.Current = this;
            var events = Services.GetRequiredService<ILifecycleEventService>();
            // OnActivated is raised just once here, before the app runs; iOS raises it each time
            // the app becomes active.
            events.InvokeEvents<iOSLifecycle.OnActivated>(nameof(iOSLifecycle.OnActivated), d => d(application));
            HeadlessHost.Host.Run(app);
        }
    }
}

namespace Microsoft.Maui.LifecycleEvents
{
    public static class iOSLifecycle
    {
        public delegate void OnActivated(UIApplication application);
        public delegate void OnResignActivation(UIApplication application);
        public delegate void DidEnterBackground(UIApplication application);
        public delegate void WillTerminate(UIApplication application);
    }

    public interface IiOSLifecycleBuilder : ILifecycleBuilder { }

    public static class iOSLifecycleExtensions
    {
        public static ILifecycleBuilder AddiOS(this ILifecycleBuilder builder, Action<IiOSLifecycleBuilder> configure)
        {
            configure(new LifecycleBuilder(builder));
            return builder;
        }

        public static IiOSLifecycleBuilder OnActivated(this IiOSLifecycleBuilder builder, iOSLifecycle.OnActivated del) => On(builder, del);
        public static IiOSLifecycleBuilder OnResignActivation(this IiOSLifecycleBuilder builder, iOSLifecycle.OnResignActivation del) => On(builder, del);
        public static IiOSLifecycleBuilder DidEnterBackground(this IiOSLifecycleBuilder builder, iOSLifecycle.DidEnterBackground del) => On(builder, del);
        public static IiOSLifecycleBuilder WillTerminate(this IiOSLifecycleBuilder builder, iOSLifecycle.WillTerminate del) => On(builder, del);

        static IiOSLifecycleBuilder On<TDelegate>(IiOSLifecycleBuilder builder, TDelegate del) where TDelegate : Delegate
        {
            builder.AddEvent(typeof(TDelegate).Name, del);
            return builder;
        }

        sealed class LifecycleBuilder(ILifecycleBuilder inner) : IiOSLifecycleBuilder
        {
            public void AddEvent<TDelegate>(string eventName, TDelegate action) where TDelegate : Delegate => inner.AddEvent(eventName, action);
        }
    }
}
