/*
 * Presents permission rows and a Next button, raising NextClicked so the hosting page decides what
 * Next does. On load it hides the open-permissions button, shows Next only when the "created"
 * preference is set, and moves the grid higher (top margin 50 instead of 150) in that case.
 * Tapping either permission row awaits CheckPermissionGranted.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;


namespace CarScannerMaui.Settings.SettingsPages
{
    public partial class PermissionsRequestControl : ContentView
    {
        public PermissionsRequestControl()
        {
            InitializeComponent();
        }

        private void PermissionsRequestControl_Loaded(object? sender, EventArgs e)
        {
            bool created = Preferences.Default.Get("created", false);
            btnOpenPermissions.IsVisible = false;
            btnDroidPermissionsNext.IsVisible = created;
            gridDroidPermissions.Margin = created ? new Thickness(40, 50) : new Thickness(40, 150);

            checkDroidRequiredPermission();
        }

        /// <summary>
        /// Write-only switches that a host sets to show or hide a permission row.
        /// </summary>
        public bool DisplayBluetooth { set => cellDroidBtPermission.IsVisible = value; }
        public bool DisplayGPS { set => cellDroidLocationPermission.IsVisible = value; }

        #region Droid Permission request

        public event EventHandler? NextClicked;
        private async void CellDroidBtPermission_Tapped(object? sender, EventArgs e)
        {
            await CheckPermissionGranted();
        }

        private async void CellDroidLocationPermission_Tapped(object? sender, EventArgs e)
        {
            await CheckPermissionGranted();
        }

        private void btnDroidPermissionsNext_Clicked(object sender, EventArgs e)
        {
            // With no subscriber, the tap has no effect.
            NextClicked?.Invoke(this, new EventArgs());
        }

        #endregion

        private async void btnOpenPermissions_Tapped(object sender, EventArgs e)
        {
            try
            {
                // The page is pushed modally over the first window's page; any exception is caught
                // and discarded, so a failed push leaves the screen unchanged.
                await Application.Current!.Windows[0].Page!.Navigation.PushModalAsync(new DroidPermissionRequestPage());
            }
            catch (Exception) { }
        }
    }
}
