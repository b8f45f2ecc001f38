using CarScannerMaui.Controls;

namespace CarScannerMaui.Pages;

// The pages the main screen opens that the app does not have yet in this build. Each shows what
// it is; the settings/purchase areas replace them with the real pages.

/// <summary>The app's menu: the terminal and the diagnostic pages.</summary>
public class MainMenuPage : ContentPagePlus
{
    public MainMenuPage()
    {
        Title = AppResources.MainMenu;
        var terminal = new Button { Text = AppResources.Terminal, StyleId = "btnTerminal" };
        terminal.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(TerminalPage));
        var faults = new Button { Text = AppResources.ReadFaults, StyleId = "btnReadFaults" };
        faults.Clicked += async (_, _) =>
        {
            global::CarScannerMaui.Navigation.DtcRoutes.Register();
            await Shell.Current.GoToAsync(nameof(DTCv2.DTCv3Setup));
        };
        var wizard = new Button { Text = AppResources.DTCWizard, StyleId = "btnDtcWizard" };
        wizard.Clicked += async (_, _) =>
        {
            global::CarScannerMaui.Navigation.DtcRoutes.Register();
            await Shell.Current.GoToAsync(nameof(DTC.DTCWizardStartPage));
        };
        var mode06 = new Button { Text = Localization.GetTranslation("Mode06_Title"), StyleId = "btnMode06" };
        mode06.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(Mode06Page));
        var freezeFrame = new Button { Text = Localization.GetTranslation("FreezeFrame_Title"), StyleId = "btnFreezeFrame" };
        freezeFrame.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(FreezeFramePage));
        var ecuInfo = new Button { Text = AppResources.ECUInformation, StyleId = "btnEcuInfo" };
        ecuInfo.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(EcuInfoPage));
        Content = new VerticalStackLayout { Padding = 20, Spacing = 12, Children = { terminal, faults, wizard, mode06, freezeFrame, ecuInfo } };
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
