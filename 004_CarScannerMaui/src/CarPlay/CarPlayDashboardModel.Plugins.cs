using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.CarPlay
{
    public partial class CarPlayDashboardModel
    {
        partial void LoadPluginPages()
        {
            CalculatedPIDAvailbleInfo.LoadPluginPIDs();

            // The loop runs over a copy because successful plugins are removed from
            // AvailablePids.PluginPids inside it, which would break enumeration of the original.
            List<CalculatedPIDV2> plugins = [.. AvailablePids.PluginPids];

            foreach (var plugin in plugins)
            {
                if (!plugin.IsValid()) continue;

                // A plugin whose PID cannot be created is logged and skipped, and the remaining
                // plugins still load.
                try
                {
                    PID pid = PID.Create(plugin.PluginPid.PidCMD, plugin.PluginPid.Settings.PluginFilePath);
                    pid.ShowOnCarPlay = true;

                    var pageItem = new CarPlayDashboardItem(pid, false) { Label = plugin.Name };

                    pageItem.Initialize();

                    Add([pageItem]);

                    AvailablePids.PluginPids.Remove(plugin);
                }
                catch (Exception ex)
                {
                    Shared.Log.LogException(nameof(CarPlayDashboardModel), ex);
                }
            }

            // Every plugin left in the list, including invalid and failed ones, is dropped once
            // the default pages are built.
            AvailablePids.PluginPids.Clear();
        }
    }
}
