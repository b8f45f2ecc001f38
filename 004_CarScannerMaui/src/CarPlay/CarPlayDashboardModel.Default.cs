using ZLinq;

using CarScannerMaui.Common;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs;
using CarScannerMaui.ViewModel;

namespace CarScannerMaui.CarPlay
{
    public partial class CarPlayDashboardModel
    {
        partial void LoadDefaultDashboard()
        {
            // One fixed page of standard engine readings. Each valid plugin then gets its own
            // one-item page.
            CarPlayDashboardPage page = [
                new(PIDConstants.Engine_RPM, false) { Label = CommonCarPlayResources.EngineRPM, MaxValue = 5000 },
                new(PIDConstants.Speed, false) { Label = CommonCarPlayResources.Speed },
                new(PIDConstants.Throttle, false) { Label = CommonCarPlayResources.Throttle },
                new(PIDConstants.Engine_Load, false) { Label = CommonCarPlayResources.EngineLoad },
                new(PIDConstants.Intake_Air_Temperature, false) { Label = CommonCarPlayResources.IntakeAirTemp },
                new(PIDConstants.Engine_Coolant_Temperature, false) { Label = CommonCarPlayResources.EngineCoolantTemp },
                new(PIDConstants.O2_Sensor_Wide_Range_Voltage1, false) { Label = CommonCarPlayResources.O2Sensor_WB11V, MaxValue = 1.8 },
                new(PIDConstants.O2_Sensor_Voltage1_v2, false) { Label = CommonCarPlayResources.O2Sensor_NB11V },
                new(PIDConstants.Control_Module_Voltage, false) { Label = CommonCarPlayResources.ControlModuleVoltage },
                new(PIDConstants.BarometricPressure, false) { Label = CommonCarPlayResources.BarometricPressure },
                new(PIDConstants.Command_Equivalence_Ratio, false) { Label = CommonCarPlayResources.CommandedEquivalenceRatio, MaxValue = 2},
                new(PIDConstants.MAF, false) { Label = CommonCarPlayResources.MAF, MaxValue = 25 },
                new(PIDConstants.System_Vapor_Pressure, false) { Label = CommonCarPlayResources.SystemVaporPressure },
                new(PIDConstants.Runtime_Since_Engine_Start, false) { Label = CommonCarPlayResources.RuntimeEngineStart },
                new(PIDConstants.Engine_Fuel_Rate, false) { Label = CommonCarPlayResources.EngineFuelRate },
                new(PIDConstants.AmbientAirTemperature, false) { Label = CommonCarPlayResources.AmbientAirTemp },
            ];

            page.Initialize();

            Add(page);

            LoadPluginPages();

            foreach (var carPlayPage in this)
            {
                // The flag must be set before Initialize, which copies it to every item. The first
                // page was already initialized above, so this call leaves it unchanged.
                carPlayPage.UpdateInBackground = true;
                carPlayPage.Initialize();
            }
        }

        /// <summary>One page per valid plugin sensor (CarPlayDashboardModel.Plugins.cs, left out: this build has no plugin sensors).</summary>
        partial void LoadPluginPages();
    }
}
