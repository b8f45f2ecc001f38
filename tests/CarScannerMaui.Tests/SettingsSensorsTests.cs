using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;
using Microsoft.Maui.Storage;

namespace CarScannerMaui.Tests;

/// <summary>The sensors settings: a sensor disabled in the list leaves the all-sensors page for good; the list's groups.</summary>
[Collection("Shared settings store")]
public class SettingsSensorsTests
{
    public SettingsSensorsTests()
    {
        AppEnvironment.Ensure();
        // Clearing the locator and marking only rpm and speed as available gives every test the
        // same two sensors.
        PIDsLocator.Clear();
        foreach (var key in new[] { "010C", "010D" })
            PIDsLocator.Find(key)!.IsAvailable = true;
        // The manager's list is rebuilt after the availability change.
        MainPage.Current.PidManager.LoadPIDs();
    }

    /// <summary>
    /// The private static list of sensors the all-sensors page polls.
    /// </summary>
    private static List<PID> AllSensorsPageSensors() =>
        ((IEnumerable<PID>)typeof(CarScannerMaui.Pages.AllSensorsPage)
            .GetMethod("ListedSensors", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!
            .Invoke(null, null)!).ToList();

    [Fact]
    public void A_sensor_unticked_in_the_list_is_not_polled_on_the_all_sensors_page_and_stays_off_after_a_restart()
    {
        var rpm = PIDsLocator.Find("010C")!;
        var row = new PidListModel().Sensors.Single(s => s.Pid == "010C");
        try
        {
            row.Enabled = false;   // the row's check box

            Assert.DoesNotContain(rpm, AllSensorsPageSensors());
            Assert.Contains(PIDsLocator.Find("010D")!, AllSensorsPageSensors());
            // A restart reads the profile from the stored preferences.
            Assert.Equal(rpm.ShortName, Preferences.Default.Get<string?>("SharedSettings.DisabledSensors.default", null));
            // A new PidManager reads the stored preferences, as after a restart.
            Assert.False(new PidManager().IsEnabled(rpm));
        }
        finally
        {
            // Re-enabling also writes the preference back for the other tests.
            MainPage.Current.PidManager.SetEnabled([rpm], true);
        }
    }

    [Fact]
    public void The_active_group_leaves_out_disabled_sensors_and_the_disabled_group_lists_only_them()
    {
        var rpm = PIDsLocator.Find("010C")!;
        MainPage.Current.PidManager.SetEnabled([rpm], false);
        try
        {
            var active = new PidListModel { ActiveOnly = true }.Sensors.Select(s => s.Sensor).ToList();
            var disabled = new PidListModel { Group = PidListModel.PidListModelTypes.ProfileDisabled }.Sensors.Select(s => s.Sensor).ToList();

            Assert.DoesNotContain(rpm, active);
            Assert.Contains(PIDsLocator.Find("010D")!, active);
            Assert.Equal([rpm], disabled);
        }
        finally
        {
            MainPage.Current.PidManager.SetEnabled([rpm], true);
        }
    }
}
