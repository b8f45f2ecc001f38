using System.Net;
using System.Reflection;
using System.Text;
using CarScannerMaui.Abrp;
using CarScannerMaui.ABRP;
using CarScannerMaui.Common;
using CarScannerMaui.Crash;
using CarScannerMaui.Database;
using CarScannerMaui.MainView;
using CarScannerMaui.Services;
using CarScannerMaui.Settings;
using DistanceUnits = CarScannerMaui.Settings.DistanceUnits;
using CarScannerMaui.Settings.SettingsPages;
using Microsoft.Extensions.DependencyInjection;

namespace CarScannerMaui.Tests;

/// <summary>The settings jobs of the second part: main-screen buttons, fuel calibration, backup page, ABRP feed, crash report.</summary>
[Collection("Shared settings store")]
public class SettingsJobsTests
{
    public SettingsJobsTests()
    {
        AppEnvironment.Ensure();
        SynchronizationContext.SetSynchronizationContext(null);
    }

    private static object? Call(object target, string method, params object?[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)!.Invoke(target, args);

    [Fact]
    public void A_main_screen_button_turned_on_is_stored_and_shown_after_a_restart()
    {
        var page = new SettingsMainScreenConfiguration();
        var item = MainPageConfigurationModel.Instance.Configuration.Single(i => i.ButtonType == MainPageButtons.GeneralSettings);
        item.IsVisible = true;   // what the row's check box writes
        try
        {
            Call(page, "OnNavigatedFrom", new object?[] { null });

            // A restart builds the model from the stored file.
            var restarted = (MainPageConfigurationModel)Activator.CreateInstance(typeof(MainPageConfigurationModel), nonPublic: true)!;
            Assert.True(restarted.Configuration.Single(i => i.ButtonType == MainPageButtons.GeneralSettings).IsVisible);
            Assert.False(restarted.Configuration.Single(i => i.ButtonType == MainPageButtons.Map).IsVisible);
            Assert.Equal(Enum.GetValues<MainPageButtons>().Length - 1, restarted.Configuration.Count);
        }
        finally
        {
            item.IsVisible = false;
            MainPageConfigurationModel.Instance.Save();
        }
    }

    [Fact]
    public void A_manual_fuel_factor_entered_in_miles_is_kept_in_km_and_reset_brings_back_one()
    {
        try
        {
            SharedSettings.Instance.DistanceUnits = DistanceUnits.MI;
            var page = new SettingsFuelCalibration();
            ((Entry)page.FindByName("entryFuelCorrectionManual")!).Text = "10";
            Call(page, "btnOK_ManualCalibration_Tapped", null, EventArgs.Empty);

            Assert.Equal(16.09344, SharedSettings.FuelCorrectionFactor, 5);
            Assert.Equal("16.09344", Microsoft.Maui.Storage.Preferences.Default.Get<string?>("SharedSettings.FuelCorrectionFactor", null));

            Call(page, "btnResetCalibration_Tapped", null, EventArgs.Empty);
            Assert.Equal(1.0, SharedSettings.FuelCorrectionFactor);
        }
        finally
        {
            SharedSettings.Instance.DistanceUnits = DistanceUnits.KM;
            SharedSettings.Instance.Save();
        }
    }

    [Fact]
    public void A_manual_fuel_factor_left_empty_or_not_a_number_changes_nothing()
    {
        SharedSettings.FuelCorrectionFactor = 1.0;
        try
        {
            foreach (var units in new[] { DistanceUnits.MI, DistanceUnits.KM })
                foreach (var text in new[] { "", "abc" })
                {
                    SharedSettings.Instance.DistanceUnits = units;
                    var page = new SettingsFuelCalibration();
                    ((Entry)page.FindByName("entryFuelCorrectionManual")!).Text = text;
                    Call(page, "btnOK_ManualCalibration_Tapped", null, EventArgs.Empty);
                    Assert.Equal(1.0, SharedSettings.FuelCorrectionFactor);
                }
        }
        finally
        {
            SharedSettings.Instance.DistanceUnits = DistanceUnits.KM;
            SharedSettings.Instance.Save();
        }
    }

    /// <summary>Finish with these entries from start values of zero; the page then goes back to the main page, which throws with no Shell.</summary>
    private static void FinishCalibration(string odometer, string fuel)
    {
        SharedSettings.FuelCalibrationOdometerStart = SharedSettings.FuelCalibrationTotalFuelAtStart = 0;
        var page = new SettingsFuelCalibration();
        ((Entry)page.FindByName("entryOdometerFinish")!).Text = odometer;
        ((Entry)page.FindByName("entryFuelFilled")!).Text = fuel;
        try { Call(page, "btnFinishCalibration_Tapped", null, EventArgs.Empty); }
        catch (TargetInvocationException) { }
        CarScannerMaui.Terminal.TerminalBackground.finishFuelCalibrationProcess = false;
    }

    [Fact]
    public void Finishing_the_calibration_in_miles_takes_the_odometer_to_km()
    {
        try
        {
            SharedSettings.Instance.DistanceUnits = DistanceUnits.MI;
            FinishCalibration("10", "2");
            Assert.Equal(8.04672, SharedSettings.FuelCorrectionFactor, 5);
        }
        finally
        {
            SharedSettings.Instance.DistanceUnits = DistanceUnits.KM;
            SharedSettings.FuelCorrectionFactor = 1.0;
        }
    }

    [Fact]
    public void Finishing_the_calibration_with_no_fuel_filled_keeps_the_factor()
    {
        SharedSettings.FuelCorrectionFactor = 1.0;
        FinishCalibration("100", "");
        Assert.Equal(1.0, SharedSettings.FuelCorrectionFactor);
    }

    [Fact]
    public async Task Calibration_start_stores_the_trip_logs_distance_and_fuel_and_finish_clears_the_flags()
    {
        var recorder = CarScannerMaui.DriveCyclesV2.DriveCycleRecorderV2.Instance;
        recorder.Reset();
        var t0 = DateTime.UtcNow;
        recorder.RecordSample(t0, null, null, null);
        recorder.RecordSample(t0.AddSeconds(10), 36, 3.6, null);   // 0.1 km, 0.01 L
        try
        {
            Call(new SettingsFuelCalibration(), "btnStartCalibration_Tapped", null, EventArgs.Empty);
            CarScannerMaui.DriveCyclesV2.TripRecorderFeed.FollowFuelCalibration();
            recorder.RecordSample(t0.AddSeconds(20), 36, 3.6, null);   // driving on keeps the start values
            CarScannerMaui.DriveCyclesV2.TripRecorderFeed.FollowFuelCalibration();

            Assert.Equal(0.1, SharedSettings.FuelCalibrationOdometerStart, 6);
            Assert.Equal(0.01, SharedSettings.FuelCalibrationTotalFuelAtStart, 6);

            CarScannerMaui.Terminal.TerminalBackground.finishFuelCalibrationProcess = true;   // what Finish sets
            CarScannerMaui.DriveCyclesV2.TripRecorderFeed.FollowFuelCalibration();
            Assert.False(CarScannerMaui.Terminal.TerminalBackground.doFuelCalibration || CarScannerMaui.Terminal.TerminalBackground.finishFuelCalibrationProcess);
        }
        finally
        {
            await CarScannerMaui.Models.DriveCycleManagerV2.Instance.WhenSavedAsync();
            recorder.Reset();
            SharedSettings.FuelCalibrationOdometerStart = SharedSettings.FuelCalibrationTotalFuelAtStart = 0;
        }
    }

    [Fact]
    public void The_gps_service_picked_on_the_vehicle_options_page_is_saved()
    {
        try
        {
            var page = new SettingsVehicleOptions();
            Call(page, "OnAppearing");
            var picker = (Picker)page.FindByName("pickerGpsService")!;
            Assert.Equal(nameof(DroidGpsServiceTypes.Auto), picker.SelectedItem);

            picker.SelectedIndex = (int)DroidGpsServiceTypes.XamarinAndroidOreo;

            Assert.Equal(DroidGpsServiceTypes.XamarinAndroidOreo, new SharedSettings().DroidGpsService);   // what a restart reads
        }
        finally
        {
            SharedSettings.Instance.DroidGpsService = DroidGpsServiceTypes.Auto;
            SharedSettings.Instance.Save();
        }
    }

    [Fact]
    public async Task A_backup_made_on_the_backup_page_is_kept_in_its_list()
    {
        // The app's resources the page's XAML names (App.xaml is not loaded in the tests).
        var resources = Application.Current!.Resources;
        foreach (var key in new[] { "Background9", "PageBackgroundColor", "PageControlBackgroundColor" })
            resources.TryAdd(key, Colors.Black);
        resources.TryAdd("BigButtonStyle", new Style(typeof(Button)));
        resources.TryAdd("LabelRegularStyle", new Style(typeof(Label)));
        var page = new SettingsBackupPage();
        await (Task)Call(page, "CreateBackupArchiveAsync")!;
        Call(page, "LoadFiles");

        var kept = Directory.GetFiles(DatabaseHelper.ProjBackupDirectoryInternal, "*.sbkp");
        Assert.NotEmpty(kept);
        var list = (Layout)page.FindByName("stackButtons")!;
        Assert.Equal(kept.Length, list.Count);
        Assert.False(((View)page.FindByName("activityFrame")!).IsVisible);
    }

    [Fact]
    public void A_decoded_speed_reply_reaches_abrp_and_other_replies_do_not()
    {
        if (ServiceHelper.Services?.GetService(typeof(AbrpSendService)) == null)
            ServiceHelper.Initialize(new ServiceCollection().AddSingleton<AbrpSendService>().BuildServiceProvider());
        var service = ServiceHelper.GetService<AbrpSendService>();
        service.LastValues.Clear();

        AbrpLiveFeed.OnDecoded(new byte[] { 0x41, 0x0D, 0x3C });
        AbrpLiveFeed.OnDecoded(new byte[] { 0x41, 0x0C, 0x1A, 0xF8 });   // rpm: no ABRP role
        AbrpLiveFeed.OnDecoded(new byte[] { 0x62, 0x0D, 0x3C });         // not a mode 01 reply

        Assert.Equal((60.0, UnitsHelper.Units.kmh), service.LastValues[ABRPRoles.Speed]);
        Assert.Single(service.LastValues);
    }

    [Fact]
    public async Task A_recorded_crash_is_kept_with_its_header_and_exception_and_sending_posts_and_drops_it()
    {
        CrashTracker.DiscardPendingReport();
        try
        {
            throw new InvalidOperationException("forced for the report");
        }
        catch (Exception ex)
        {
            ExceptionUtils.RecordLastException(ex, "TestSource");
        }

        var report = CrashTracker.PendingReport;
        Assert.Contains("] Error", report);
        Assert.Contains("[source] TestSource", report);
        Assert.Contains("Type: System.InvalidOperationException", report);
        Assert.Contains("forced for the report", report);
        Assert.Contains(nameof(A_recorded_crash_is_kept_with_its_header_and_exception_and_sending_posts_and_drops_it), report);

        var port = Loopback.FreePort();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var before = SharedSettings.Instance.CrashReportUrl;
        SharedSettings.Instance.CrashReportUrl = $"http://127.0.0.1:{port}/crash-report";
        try
        {
            var sending = CrashTracker.SendPendingReportAsync();
            var context = await listener.GetContextAsync();
            var body = await new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEndAsync();
            context.Response.Close();

            Assert.True(await sending);
            Assert.Equal(report, body);
            Assert.False(CrashTracker.HasPendingReport);
        }
        finally
        {
            SharedSettings.Instance.CrashReportUrl = before;
        }
    }
}
