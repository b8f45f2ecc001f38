using CarScannerMaui.Controls;

namespace CarScannerMaui.Settings
{
    /// <summary>The search engine the DTC pages open a code's description with (the code names no engine but the default).</summary>
    public enum DTCSearchEngines { Default }

    /// <summary>How boost is computed from the pressure PIDs (the code names no method but the default).</summary>
    public enum BoostCalculationMethods { Default }
}

namespace CarScannerMaui.Controls
{
    /// <summary>The Font Awesome glyphs the settings pages show as status icons.</summary>
    public static class FontAwesomeIcons
    {
        public const string CircleCheck = "\uf058";
        public const string CircleXmark = "\uf057";
        public const string CircleQuestion = "\uf059";
    }

    /// <summary>A button with a status icon (a font glyph) in a colour of its own beside its text.</summary>
    public class IconStatusButton : Button
    {
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(string), typeof(IconStatusButton), null, propertyChanged: (b, _, _) => ((IconStatusButton)b).UpdateIcon());

        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(IconStatusButton), null, propertyChanged: (b, _, _) => ((IconStatusButton)b).UpdateIcon());

        public string Icon { get => (string)GetValue(IconProperty); set => SetValue(IconProperty, value); }

        public Color IconColor { get => (Color)GetValue(IconColorProperty); set => SetValue(IconColorProperty, value); }

        private void UpdateIcon() => ImageSource = Icon == null ? null : new FontImageSource { Glyph = Icon, FontFamily = "FontAwesome", Color = IconColor };
    }
}

namespace CarScannerMaui.Settings.SettingsPages
{
    /// <summary>The vehicle options page's pickers and GPS permission check, saved through the page's own handlers.</summary>
    public partial class SettingsVehicleOptions
    {
        private bool filling;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            filling = true;
            pickerGpsService.Items.Clear();
            foreach (var name in Enum.GetNames<DroidGpsServiceTypes>())
                pickerGpsService.Items.Add(name);
            pickerGpsService.SelectedIndex = (int)SharedSettings.Instance.DroidGpsService;
            filling = false;
        }

        private void pickerGpsService_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (filling || pickerGpsService.SelectedIndex < 0)
                return;
            PickerGPSDistanceUnitsIndexChanged(new SharedSettings(nameof(SharedSettings.DroidGpsService)), (DroidGpsServiceTypes)pickerGpsService.SelectedIndex);
        }

        /// <summary>The location permission's status; a check the platform cannot make counts as unknown.</summary>
        private static async Task<PermissionStatus> GpsPermissionAsync(bool request)
        {
            try
            {
                return request
                    ? await Permissions.RequestAsync<Permissions.LocationWhenInUse>()
                    : await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            }
            catch (Exception ex)
            {
                globals.HandleException(ex);
                return PermissionStatus.Unknown;
            }
        }
    }
}
