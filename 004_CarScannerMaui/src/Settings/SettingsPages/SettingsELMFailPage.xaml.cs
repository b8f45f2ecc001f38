using Microsoft.Extensions.DependencyInjection;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsELMFailPage : ContentPage
{
	public SettingsELMFailPage()
	{
		InitializeComponent();
	}

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        //if answered, variable will be set to true, end auto return
        if (SharedSettings.Instance.ELMAutoConfigDone)
        {
            // Once auto-configuration is flagged as done, this notice is skipped and the app goes
            // straight to the main page.
            Shell.Current.GoToAsync("//Root");
        }
    }
}
