using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.Settings;
using CarScannerMaui.InApp;
using Microsoft.Maui.Controls;
using System;

namespace CarScannerMaui.Pages
{
    public partial class WelcomePage_Units : AutoAdjustableContentPage
    {
        public WelcomePage_Units()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The speedometer maximum is pinned from the current settings each time the page appears,
        /// before the user changes any units.
        /// </summary>
        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            DistanceSpeedConversion.PinSpeedometerMaxFromCurrentSettings(App.Settings);

            // Units count as set only once the kPa trigger has a value other than NotSet. This is
            // evaluated again on every arrival.
            App.Settings.UnitsAreOkayFlag = App.Settings.kPa_triggerToWarningPopup != DeviceKPAtrigger.NotSet;
        }

        /// <summary>
        /// Keeps the option frames at a fixed aspect: 5:1 for the engine, vehicle mode and fuel
        /// frames, and 9:1 for pressure. A 300-wide frame gets 60 tall, or about 33.3 for pressure.
        /// Each frame's own Width is used, not the width argument.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            double r = 5;
            frame_typeOfEngine_VE.HeightRequest = frame_typeOfEngine_VE.Width / r;
            frame_typeOfEngine_MAF.HeightRequest = frame_typeOfEngine_MAF.Width / r;
            frame_vehicleMode_Metric.HeightRequest = frame_vehicleMode_Metric.Width / r;
            frame_vehicleMode_USA.HeightRequest = frame_vehicleMode_USA.Width / r;
            frame_vehicleMode_UKetc.HeightRequest = frame_vehicleMode_UKetc.Width / r;

            r = 9;
            frame_pressureUnits_kPa.HeightRequest = frame_pressureUnits_kPa.Width / r;
            frame_pressureUnits_PSI.HeightRequest = frame_pressureUnits_PSI.Width / r;

            r = 5;
            frame_fuel_L100km.HeightRequest = frame_fuel_L100km.Width / r;
            frame_fuel_kmL.HeightRequest = frame_fuel_kmL.Width / r;
            frame_fuel_mpgUS.HeightRequest = frame_fuel_mpgUS.Width / r;
            frame_fuel_mpgUK.HeightRequest = frame_fuel_mpgUK.Width / r;
        }

        /// <summary>
        /// The region chosen sets the distance and speed units the pages show, as Settings → Units
        /// does for km or mi: Metric gives km and km/h, USA and UK give miles and mph.
        /// </summary>
        private void rb_vehicleMode_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (!e.Value)
                return;
            bool miles = !Localization.VolumeSystems.Metric.Equals(((RadioButton)sender).Value);
            App.Settings.DistanceUnits = miles ? Settings.DistanceUnits.MI : Settings.DistanceUnits.KM;
            App.Settings.SpeedUnits = miles ? SpeedUnits.MPH : SpeedUnits.KMH;
        }

        /// <summary>The pressure chosen (kPa or psi) is the pressure unit the pages show.</summary>
        private void rb_pressureUnits_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (e.Value)
                App.Settings.PressureUnits = DeviceKPAtrigger.PSI.Equals(((RadioButton)sender).Value) ? PressureUnits.PSI : PressureUnits.KPa;
        }

        private async void btnNext_Tapped(object sender, EventArgs e)
        {
            // Always goes to the fuel consumption page next, by route name, so
            // WelcomePage_FuelConsumption must be registered under nameof with Shell.
            await Shell.Current.GoToAsync(nameof(WelcomePage_FuelConsumption));
        }
    }
}
