using CarScannerMaui.CarPlay;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Tests;

public class CarScreenDefaultsTests
{
    [Fact]
    public void Without_a_saved_dashboard_the_car_screen_gets_the_default_engine_page()
    {
        AppEnvironment.Ensure();
        var dashboard = App.Configuration.Dashboard;
        var saved = dashboard.FilePath;
        // A new folder under a fresh Guid holds no saved dashboard, and runs cannot see each
        // other's files. The original path is restored in finally for the other tests.
        dashboard.FilePath = Path.Combine(Path.GetTempPath(), "carscreen-" + Guid.NewGuid().ToString("N"), "dashboard.json");
        try
        {
            var model = new CarPlayDashboardModel(10, 10);

            var page = Assert.Single(model);
            Assert.Single(model.ListOfPages);
            Assert.Equal(16, page.VisibleItems.Count());
            Assert.Equal(("Engine RPM", 5000.0), (page[0].Label, page[0].MaxValue));
            // The registry's sensor, the one the car screen's polling updates.
            Assert.Same(PIDsLocator.GetPIDByCommandKey<PID>("010C", false), page[0].PID);
            Assert.Equal("Evap system vapor pressure", page[12].Label);
            // Unsubscribes the model's sensors so they stop updating it once the test ends.
            model.ClearAndUnsubscribe();
        }
        finally
        {
            dashboard.FilePath = saved;
        }
    }
}
