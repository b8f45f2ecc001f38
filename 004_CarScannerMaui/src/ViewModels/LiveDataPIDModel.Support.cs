
namespace CarScannerMaui.OBD2
{
    /// <summary>The live-data list's side of the reader: the requests the sensor list asks for, and the adapter's use case.</summary>
    public partial class OBDDataReader
    {
        /// <summary>Requests the live-data list gathered for the next pass (LiveDataPIDModel.UpdatePIDCollection empties it).</summary>
        public List<OBDRequest> RequestQueue { get; } = [];

        /// <summary>The adapter-specific command set in use, when the adapter needs one.</summary>
        public object? currentADAPTERUseCase { get; set; }
    }

    /// <summary>The command set of a hybrid adapter that computes fuel consumption itself.</summary>
    public class HybridPearlCommands
    {
        public bool isCalculatingFuelConsumption;

        public readonly FakeFuelSpeedConsumptionData fakeFuelSpeedConsumptionData = new();

        /// <summary>The adapter's fuel/speed log.</summary>
        public class FakeFuelSpeedConsumptionData
        {
            public List<string> Info { get; } = [];

            public void AppendInfoItem(string item) => Info.Add(item);
        }
    }
}

namespace CarScannerMaui.ViewModels
{
    /// <summary>The settings page's live-data switches.</summary>
    public static class SettingsPageViewModel
    {
        /// <summary>Whether the live-data list adds the fuel consumption requests.</summary>
        public static bool AddFuelConsumptionPids { get; set; }
    }
}
