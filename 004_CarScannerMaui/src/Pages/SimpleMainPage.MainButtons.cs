using CarScannerMaui.MainView;
using CarScannerMaui.Navigation;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Pages;

/// <summary>
/// The main screen's configurable buttons (Settings → Interface → main screen configuration):
/// each visible item of the configuration is a button; a tap connects, or opens the page
/// registered under the button's name (a page not built yet shows a toast).
/// </summary>
public partial class SimpleMainPage
{
    private void AssignMainButtonCommands()
    {
        foreach (var item in MainPageConfigurationModel.Instance.Configuration)
        {
            var type = item.ButtonType;
            item.TappedCommand ??= new Command(async () =>
            {
                if (type == MainPageButtons.ConnectELM)
                    btnConnect_Clicked(this, EventArgs.Empty);
                else
                    await SettingsRoutes.GoToAsync(type.ToString());
            });
        }
    }
}
