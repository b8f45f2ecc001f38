using CarScannerMaui.Controls;

namespace CarScannerMaui.Pages;

// The pages the main screen opens that the app does not have yet in this build. Each shows what
// it is; the settings/purchase areas replace them with the real pages.

/// <summary>The app's menu: for now, the terminal and the dashboard.</summary>
public class MainMenuPage : ContentPagePlus
{
    public MainMenuPage()
    {
        Title = AppResources.MainMenu;
        var terminal = new Button { Text = AppResources.Terminal, StyleId = "btnTerminal" };
        terminal.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(TerminalPage));
        var dashboard = new Button { Text = "Dashboard", StyleId = "btnDashboard" };
        dashboard.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(Dashboard.Dash.DashboardPage));
        Content = new VerticalStackLayout { Padding = 20, Spacing = 12, Children = { terminal, dashboard } };
    }
}

/// <summary>The purchase page (the purchase area builds it).</summary>
public class PurchasePage : ContentPagePlus
{
    public PurchasePage()
    {
        Title = AppResources.AppFullName;
        Content = new Label { Text = AppResources.AppFullName, Margin = 20 };
    }
}

/// <summary>The GPS debug view (the GPS area builds it).</summary>
public class DebugGpsViewerPage : ContentPagePlus
{
    public DebugGpsViewerPage()
    {
        Title = "GPS";
        Content = new Label { Text = "GPS", Margin = 20 };
    }
}
