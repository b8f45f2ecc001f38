/*
 * Shows the permission control as a page, hiding its Bluetooth row. The "created" preference
 * decides its role: once set, the Next button reads Back, the shell bars are hidden and Next pops
 * the page. Until then, Next sets the preferred UI culture and shows the first page.
 */
using CarScannerMaui.Controls;


namespace CarScannerMaui.Settings.SettingsPages;

public partial class DroidPermissionRequestPage : ContentPage
{
    public DroidPermissionRequestPage()
    {
        InitializeComponent();

        // Only the Bluetooth row is hidden here; the GPS row keeps its default visibility.
        permissionsUC.DisplayBluetooth = false;
    }

    private async void permissionsUC_NextClicked(object? sender, EventArgs e)
    {
        if (Preferences.Default.Get("created", false))
        {
            await Navigation.PopAsync();
        }
        else
        {
            App.Localizer.SetPreferredUICulture();
            App.Current.ShowFirstPage();
        }
    }

    private void ContentPage_Appearing(object sender, EventArgs e)
    {
        if (Preferences.Default.Get("created", false))
        {
            permissionsUC.btnDroidPermissionsNext.Text = $"{App.Localizer.Back_txt}";
            Shell.SetNavBarIsVisible(this, false);
            Shell.SetTabBarIsVisible(this, false);
        }
        else
        {
            permissionsUC.btnDroidPermissionsNext.Text = $"{App.Localizer.Next_txt}";
        }
    }
}
