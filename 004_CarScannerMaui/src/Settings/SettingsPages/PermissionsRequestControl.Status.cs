using CarScannerMaui.Common.XAMLConverters;
using CarScannerMaui.Controls;

namespace CarScannerMaui.Settings.SettingsPages
{
    /// <summary>
    /// The Bluetooth and location permission rows: each shows its permission's state (colour and
    /// text from the permission converters); a tap asks for the permissions not yet granted.
    /// </summary>
    public partial class PermissionsRequestControl
    {
        private async void checkDroidRequiredPermission()
        {
            ShowStatus(cellDroidBtPermission, await CheckStatus<Permissions.Bluetooth>(request: false));
            ShowStatus(cellDroidLocationPermission, await CheckStatus<Permissions.LocationWhenInUse>(request: false));
        }

        private async Task CheckPermissionGranted()
        {
            await CheckStatus<Permissions.Bluetooth>(request: true);
            await CheckStatus<Permissions.LocationWhenInUse>(request: true);
            checkDroidRequiredPermission();
        }

        /// <summary>The permission's state, asked for first when requested and not granted; a platform without the permission answers Unknown.</summary>
        private static async Task<PermissionStatus> CheckStatus<TPermission>(bool request) where TPermission : Permissions.BasePermission, new()
        {
            try
            {
                var status = await Permissions.CheckStatusAsync<TPermission>();
                if (request && status != PermissionStatus.Granted)
                    status = await Permissions.RequestAsync<TPermission>();
                return status;
            }
            catch (Exception ex) when (ex is NotImplementedException or PermissionException)
            {
                return PermissionStatus.Unknown;
            }
        }

        private static void ShowStatus(PermissionCell cell, PermissionStatus status)
        {
            var state = Enum.TryParse<Common.Services.PermissionStatus>(status.ToString(), out var known) ? known : Common.Services.PermissionStatus.Unknown;
            cell.Color = new PermissionStatusToColorConverter().Convert(state, typeof(Color), null, null) as Color ?? Colors.Transparent;
            cell.HelpText = new PermissionStatusToStringConverter().Convert(state, typeof(string), null, null) as string ?? "";
        }
    }
}
