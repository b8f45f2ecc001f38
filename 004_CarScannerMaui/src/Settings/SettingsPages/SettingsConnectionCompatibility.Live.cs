using CarScannerMaui.Settings.SettingsProperties;

namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>The compatibility page's values, refreshed when a setting changes while it is shown.</summary>
public partial class SettingsConnectionCompatibility
{
    protected override void OnAppearing()
    {
        base.OnAppearing();
        ShowValues();
    }

    private void MenuSettingsLiveProperty_PropertyChanged(object? sender, MenuSettingsLiveProperty.EventData e) => ShowValues();

    private void ShowValues()
    {
        lblConnectionType.Value = SharedSettings.RequestedConnection.ToString();
        lblBluetoothTimeout.Value = $"{SharedSettings.Instance.BluetoothConnectionTimeout:0} s";
    }
}
