using System.Diagnostics;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Dash;
using CarScannerMaui.Settings;
using CarScannerMaui.Tools;

namespace CarScannerMaui;

public partial class AppShell : Shell
{
    /// <summary>
    /// The page passed in becomes the shell's root content, so the shell never builds its own
    /// landing page.
    /// </summary>
    public AppShell(Page initialRootPage)
    {
        InitializeComponent();
        // RootShellContent is created by InitializeComponent, so this assignment must come after
        // it.
        RootShellContent.Content = initialRootPage;
        AddSettingsEntry(initialRootPage);
        this.Navigated += AppShell_Navigated;
    }
    
    /// <summary>
    /// Both Pop and PopToRoot raise the Dashboard flag; this handler never clears it, and other
    /// sources leave it unchanged.
    /// </summary>
    private void AppShell_Navigated(object sender, ShellNavigatedEventArgs e)
    {
        // CHECK THE SOURCE
        // e.Source tells you what triggered the event (e.g., Push, Pop, or New)
        Debug.WriteLine($"Navigation Source: {e.Source}");
        LogRecovery($"Navigation Source: {e.Source}");

        // PROTECTION LOGIC
        // If we just "Popped" back to the Dashboard (landing page)
        if (e.Source == ShellNavigationSource.PopToRoot || e.Source == ShellNavigationSource.Pop)
        {
            // Tell Dashboard to ignore the next 'Appearing' event
            DashboardPage.IsReturningFromPop = true; 
            
            Debug.WriteLine("DEBUG: Landing page return detected. Shielding Dashboard init.");
            LogRecovery("Landing page return detected. Shielding Dashboard init.");
        }
    }
    
    /// <summary>
    /// Every entry gets the same "Recovery:" prefix in the file log.
    /// </summary>
    private static void LogRecovery(string message)
    {
        FileLogger.Instance.LogMessage($"Recovery: {message}");
    }
}
