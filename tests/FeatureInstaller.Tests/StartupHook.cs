using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

/// <summary>
/// Loaded into the feature installer's process by DOTNET_STARTUP_HOOKS (UnhandledExceptionRunTests):
/// once the first page shows, a handler on the UI loop throws.
/// </summary>
internal static class StartupHook
{
    public static void Initialize() => new Thread(() =>
    {
        while (Application.Current?.Windows is not { Count: > 0 } windows || windows[0].Page == null)
            Thread.Sleep(100);
        Thread.Sleep(1000);
        MainThread.BeginInvokeOnMainThread(() => throw new InvalidOperationException("raised in a UI handler by the test"));
    }) { IsBackground = true }.Start();
}
