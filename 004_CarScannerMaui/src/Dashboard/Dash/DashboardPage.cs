namespace CarScannerMaui.Dashboard.Dash;

/// <summary>
/// The landing page AppShell returns to (its root content after the welcome pages). The live
/// dashboard itself (DashboardXamlPage, the tiles with live values) is not built yet; until it
/// is, this page shows the app's name and the adapter connection state line.
/// </summary>
public class DashboardPage : ContentPage
{
    /// <summary>Set by AppShell when a Pop or PopToRoot returns here; the next Appearing then skips initialisation.</summary>
    public static bool IsReturningFromPop { get; set; }

    public DashboardPage()
    {
        Title = "CarScanner";
        Content = new VerticalStackLayout
        {
            Padding = 20,
            Spacing = 12,
            Children =
            {
                new Label { Text = AppResources.AppFullName, FontSize = 22, StyleId = "lblAppName" },
                new Label { Text = AppResources.ConnectionDisconnected, StyleId = "lblConnectionState" },
            },
        };
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // A return from a pushed page leaves the dashboard as it was.
        IsReturningFromPop = false;
    }
}
