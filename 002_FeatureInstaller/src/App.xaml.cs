/*
 * Sets up the app's root window and process-wide exception reporting. The constructor stores the
 * service provider in a static property so CreateWindow can resolve AppViewModel for StartPage,
 * and it hooks the AppDomain and TaskScheduler handlers before loading the markup. Both handlers
 * call LogException, which builds a context block, adds the text from FlattenException, logs the
 * result as an error and shows it in an alert on the main thread. FlattenException walks either an
 * AggregateException's direct inner exceptions or a plain InnerException chain, and uses
 * FlattenSingleException for each entry's fields and indented stack trace.
 */
using FeatureInstaller.Pages.Desktop;
using FeatureInstaller.Services;
using FeatureInstaller.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Text;
using System.Threading.Tasks;

namespace FeatureInstaller
{
    public partial class App : Application
    {
        // Static property to hold the service provider
        internal static IServiceProvider ServiceProvider { get; private set; }

        /// <summary>
        /// Injected by the container and used only by LogException, so every reported exception
        /// also reaches the registered logger providers.
        /// </summary>
        private readonly ILogger<App> _logger;

        public App(IServiceProvider serviceProvider, ILogger<App> logger)
        {
            // Assigned first because CreateWindow reads this static property to resolve
            // AppViewModel.
            ServiceProvider = serviceProvider;
            _logger = logger;

            // Runs before InitializeComponent so that an unhandled failure while loading the
            // markup is still reported through LogException.
            SetupExceptionHandling();
            InitializeComponent();
      }

        private void SetupExceptionHandling()
        {
            // Ã„ltere UnhandledException-Handler fÃ¼r kritische Ausnahmen
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
           {
               // ExceptionObject is typed as object, so the cast yields null for a non-Exception
               // throw, and FlattenException then reports "No exception details available".
               LogException(e.ExceptionObject as Exception, "AppDomain.CurrentDomain.UnhandledException");
           };

            // FÃ¼r Schluck von Task-Ausnahmen
            TaskScheduler.UnobservedTaskException += (s, e) =>
           {
               LogException(e.Exception, "TaskScheduler.UnobservedTaskException");
               e.SetObserved(); // Verhindert Absturz der App
           };
        }

        private void LogException(Exception exception, string source)
       {
            // Detaillierter Kontext wird nicht mehr zur Exception hinzugefÃ¼gt, sondern separat festgehalten
            var contextInfo = new StringBuilder();
            contextInfo.AppendLine("=== CONTEXT INFORMATION ===");
            contextInfo.AppendLine($"Timestamp: {DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}");
            contextInfo.AppendLine($"Source: {source}");
            contextInfo.AppendLine($"Platform: {DeviceInfo.Platform}");
            contextInfo.AppendLine($"Device Model: {DeviceInfo.Model}");
            contextInfo.AppendLine($"OS Version: {DeviceInfo.VersionString}");
            contextInfo.AppendLine($"App Version: {AppInfo.VersionString}");
            // The null-conditional operators turn a missing application or MainPage into an empty
            // name instead of a second exception inside the handler.
            contextInfo.AppendLine($"Current Page: {Application.Current?.MainPage?.GetType().Name}");
            contextInfo.AppendLine();

            // Alle Exceptions aus dem Stack extrahieren
            var completeExceptionMessage = FlattenException(exception);
            var fullMessage = $"{contextInfo}{completeExceptionMessage}";
            // Uses a message template, so source and msg are passed as structured values rather
            // than concatenated text.
            _logger.LogError("{source}: {msg}", source, fullMessage);
            // The handlers can be raised off the UI thread, so the alert is queued onto the main
            // thread and shown on the page of the first open window.
            MainThread.BeginInvokeOnMainThread(async () =>
                await Application.Current.Windows[0].Page.DisplayAlert("Error", fullMessage, "OK")
            );
        }

        private string FlattenException(Exception exception)
        {
            // Covers the null produced by the cast in the AppDomain handler.
            if (exception == null) return "No exception details available";

            var flattenedException = new StringBuilder();
            var currentException = exception;
            int level = 0;

            // Spezielle Behandlung fÃ¼r AggregateException
            if (exception is AggregateException aggregateException)
            {
                flattenedException.AppendLine($"=== AGGREGATE EXCEPTION ===");
                flattenedException.AppendLine($"Message: {aggregateException.Message}");
                flattenedException.AppendLine($"Type: {aggregateException.GetType().FullName}");
                flattenedException.AppendLine();

                // Schleife durch alle inneren Exceptions
                int innerCount = 1;
                // Only the aggregate's direct InnerExceptions are numbered from 1; each is
                // rendered at level 1, so FlattenSingleException also follows that entry's own
                // InnerException chain.
                foreach (var ex in aggregateException.InnerExceptions)
                {
                    flattenedException.AppendLine($"--- Inner Exception #{innerCount} ---");
                    flattenedException.AppendLine(FlattenSingleException(ex, 1));
                    innerCount++;
                }

                // Returns early so the plain chain loop below does not process the aggregate
                // again.
                return flattenedException.ToString();
            }

            // Normale Behandlung fÃ¼r normale Exceptions
            while (currentException != null)
            {
                // Two spaces per level, so level 2 gets four spaces before its header.
                string indent = new string(' ', level * 2);

                if (level == 0)
                {
                    flattenedException.AppendLine($"=== EXCEPTION DETAILS ===");
                }
                else
                {
                    flattenedException.AppendLine($"{indent}--- Inner Exception (Level {level}) ---");
                }

                // At level 0 FlattenSingleException does not recurse, so the outermost exception's
                // inner chain is left to this loop.
                flattenedException.AppendLine(FlattenSingleException(currentException, level));

                currentException = currentException.InnerException;
                level++;
            }

            return flattenedException.ToString();
        }

        private string FlattenSingleException(Exception exception, int level)
        {
            // Returns empty text for null, so appending the result adds only a blank line.
            if (exception == null) return string.Empty;

            string indent = new string(' ', level * 2);
            var result = new StringBuilder();

            // Grundlegende Informationen
            result.AppendLine($"{indent}Type: {exception.GetType().FullName}");
            result.AppendLine($"{indent}Message: {exception.Message}");

            // Quelle (falls vorhanden)
            if (!string.IsNullOrEmpty(exception.Source))
            {
                result.AppendLine($"{indent}Source: {exception.Source}");
            }

            // TargetSite Information (falls vorhanden)
            if (exception.TargetSite != null)
            {
                // A null DeclaringType leaves only the method name after a leading dot.
                result.AppendLine($"{indent}Method: {exception.TargetSite.DeclaringType?.FullName}.{exception.TargetSite.Name}");
            }

            // HResult
            result.AppendLine($"{indent}HResult: 0x{exception.HResult:X8}");

            // Custom Data (falls vorhanden)
            if (exception.Data != null && exception.Data.Count > 0)
            {
                result.AppendLine($"{indent}Additional Data:");
                // Data is a non-generic IDictionary, so entries come back as DictionaryEntry and
                // keys and values are printed through ToString.
                foreach (DictionaryEntry entry in exception.Data)
                {
                    result.AppendLine($"{indent}  [{entry.Key}]: {entry.Value}");
                }
            }

            // Stack Trace
            if (!string.IsNullOrEmpty(exception.StackTrace))
            {
                result.AppendLine($"{indent}Stack Trace:");
                // Splits on the platform newline, drops empty lines, trims each frame and
                // re-indents it two spaces deeper than the entry's own lines.
                var stackTraceLines = exception.StackTrace.Split(
                    new[] { Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries);

                foreach (var line in stackTraceLines)
                {
                    result.AppendLine($"{indent}  {line.Trim()}");
                }
            }

            // Inner Exception Handling fÃ¼r verschiedene Ebenen
            if (exception.InnerException != null && level > 0)
            {
                result.AppendLine($"{indent}--- Inner Exception ---");
                // Recurses one level deeper for each InnerException, so the output and call depth
                // grow with the length of the chain.
                result.AppendLine(FlattenSingleException(exception.InnerException, level + 1));
            }

            return result.ToString();
        }

        protected override Window CreateWindow(IActivationState? activationState)
        {
            // AppViewModel is registered as a singleton, so this StartPage gets the same instance
            // as any other consumer, wrapped in a NavigationPage to allow pushing further pages.
            var window = new Window(new NavigationPage(new StartPage(App.ServiceProvider.GetRequiredService<AppViewModel>())));
            window.Created += async (s, e) =>
            {
            };

            return window;
        }
    }
}
