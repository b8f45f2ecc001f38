using CarScannerMaui.Navigation;

namespace CarScannerMaui;

/// <summary>The shell's way into the settings hub: its route and the landing page's toolbar entry.</summary>
public partial class AppShell
{
    public const string PAGEURL_OPENSETTINGS = Routes.Settings;

    /// <summary>Registers the settings routes and puts a Settings entry on the landing page's toolbar.</summary>
    private void AddSettingsEntry(Page landingPage)
    {
        SettingsRoutes.Register();
        // Only the landing page (the main screen) carries the entry; the start pages do not.
        if (landingPage is not (Dashboard.Dash.DashboardPage or Pages.SimpleMainPage))
            return;
        landingPage.ToolbarItems.Add(new ToolbarItem
        {
            Text = Localization.GetTranslation("GeneralSettings"),
            StyleId = "btnSettings",
            Command = new Command(async () => await GoToAsync(PAGEURL_OPENSETTINGS)),
        });
    }
}
