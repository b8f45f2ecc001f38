/*
 * A page where the main screen's layout is configured; it labels its reset button for the platform
 * on arrival and saves MainPageConfigurationModel when the user navigates away.
 */
using System.Collections.Specialized;
using CarScannerMaui.Controls;
using Microsoft.Maui.Handlers;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsMainScreenConfiguration : ContentPage
{
    public SettingsMainScreenConfiguration()
	{
		InitializeComponent();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        
        // iOS gets the shorter label "Reset"; every other platform gets "Reset to Default".
        btnResetToDefault.Text = DeviceInfo.Current.Platform == DevicePlatform.iOS ? "Reset" : "Reset to Default";
    }
    
    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        // The buttons' visibility is kept for the main screen's next start.
        MainPageConfigurationModel.Instance.Save();
    }
}
