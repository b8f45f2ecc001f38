using System.Net;
using CarScannerMaui.Controls;
using CarScannerMaui.Settings.SettingsProperties;

namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>The connection page's Wi-Fi adapter fields, its link marks and the Bluetooth permission check.</summary>
public partial class SettingsConnection
{
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Runs each time the page is shown, so an edit that was never saved is replaced by the
        // stored value.
        entryWifiIP.Text = SharedSettings.Instance.WifiIP;
        entryWifiPort.Text = SharedSettings.Instance.WifiPort;
        ShowChosenConnection();
    }

    /// <summary>A setting changed while the page is shown: the link marks and Wi-Fi fields follow it.</summary>
    private void MenuSettingsLiveProperty_PropertyChanged(object? sender, MenuSettingsLiveProperty.EventData e)
    {
        // A field that has focus is left alone so a change arriving while the user types does not
        // overwrite the typing.
        if (e.Name == nameof(SharedSettings.ConnectionType))
            ShowChosenConnection();
        else if (e.Name == nameof(SharedSettings.WifiIP) && !entryWifiIP.IsFocused)
            entryWifiIP.Text = SharedSettings.Instance.WifiIP;
        else if (e.Name == nameof(SharedSettings.WifiPort) && !entryWifiPort.IsFocused)
            entryWifiPort.Text = SharedSettings.Instance.WifiPort;
    }

    private void ShowChosenConnection()
    {
        // At most one button gets the mark; none does when the requested connection is not one of
        // these four.
        var chosen = SharedSettings.RequestedConnection;
        string mark = Localization.GetTranslation("settings_Selected");
        btnSelectWiFi.Description = chosen == ConnectionTypes.TCPIP ? mark : "";
        btnSelectBT.Description = chosen == ConnectionTypes.BT ? mark : "";
        btnSelectBTLE.Description = chosen == ConnectionTypes.BLE ? mark : "";
        btnSelectBTMFI.Description = chosen == ConnectionTypes.MFI ? mark : "";
    }

    private void btnSelectWiFi_Tapped(object? sender, EventArgs e)
    {
        SharedSettings.RequestedConnection = ConnectionTypes.TCPIP;
    }

    private async void entryWifiIP_Completed(object? sender, EventArgs e)
    {
        // The trimmed text is what gets checked and saved. A null Text counts as "", which fails
        // the check.
        var address = entryWifiIP.Text?.Trim() ?? "";
        // An invalid value is never saved; the setting keeps its old value while the field keeps
        // the typed text.
        if (!IsValidWifiAddress(address))
        {
            await ShowWifiError(Localization.GetTranslation("settings_WifiIPInvalid"));
            return;
        }
        SaveWifi(nameof(SharedSettings.WifiIP), address);
    }

    private async void entryWifiPort_Completed(object? sender, EventArgs e)
    {
        var port = entryWifiPort.Text?.Trim() ?? "";
        if (!IsValidWifiPort(port))
        {
            await ShowWifiError(Localization.GetTranslation("settings_WifiPortInvalid"));
            return;
        }
        SaveWifi(nameof(SharedSettings.WifiPort), port);
    }

    private void SaveWifi(string name, string value)
    {
        // IP and port share this label, so saving a valid port also hides an earlier IP error.
        lblWifiError.IsVisible = false;
        SharedSettings.Instance.TrySet(name, value);
        // TrySet's result is not checked, and Save runs either way.
        SharedSettings.Instance.Save();
    }

    private async Task ShowWifiError(string message)
    {
        lblWifiError.Text = message;
        lblWifiError.IsVisible = true;
        await DisplayAlertAsync(Localization.GetTranslation("settings_WifiAdapter"), message, Localization.GetTranslation("OK"));
    }

    /// <summary>An IP address, or a host name of letters, digits, dots and dashes.</summary>
    public static bool IsValidWifiAddress(string address) =>
        address.Length > 0
        && (IPAddress.TryParse(address, out _) || Uri.CheckHostName(address) == UriHostNameType.Dns);

    /// <summary>A TCP port: a whole number from 1 to 65535.</summary>
    public static bool IsValidWifiPort(string port) =>
        int.TryParse(port, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out var number)
        && number is >= 1 and <= 65535;

    /// <summary>
    /// Asks for the Bluetooth permission where the platform has one; a platform without a
    /// permission model has nothing to ask.
    /// </summary>
    private static async Task<bool> CheckAndRequestBluetoothPermission()
    {
        try
        {
            var status = await Permissions.CheckStatusAsync<Permissions.Bluetooth>();
            // A prompt appears only when not yet granted; a denied or dismissed request gives
            // false.
            if (status != PermissionStatus.Granted)
                status = await Permissions.RequestAsync<Permissions.Bluetooth>();
            return status == PermissionStatus.Granted;
        }
        catch (Exception ex) when (ex is NotImplementedException or PermissionException)
        {
            // Either exception counts as granted, so the caller goes on without a permission.
            return true;
        }
    }
}
