using CarScannerMaui.Models.View;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.ViewModels
{
    /// <summary>
    /// The settings sensors list: which group of the sensor list (PidManager.PidList) it shows,
    /// as rows that enable or disable their sensor in the sensor profile.
    /// </summary>
    public partial class PidListModel
    {
        private List<PidListSensorModel>? sensors;

        public PidListModel() : this("", [], PidListModelTypes.ProfileAll)
        {
        }

        /// <summary>Only the sensors the profile enables.</summary>
        public bool ActiveOnly { get; init; }

        /// <summary>Only the mode-01 sensors.</summary>
        public bool OBDIIOnly { get; init; }

        /// <summary>Only the custom sensors.</summary>
        public bool CustomOnly { get; init; }

        /// <summary>The list chooses sensors for the data logger (handed on to a sensor's page).</summary>
        public bool ForDataLogger { get; init; }

        /// <summary>The group other than the flags' ones (the profile's disabled sensors, the car's supported ones).</summary>
        public PidListModelTypes Group { init => ModelType = value; }

        /// <summary>The rows of the list's sensors, in PidList order.</summary>
        public List<PidListSensorModel> Sensors => sensors ??= Build();

        /// <summary>Builds the rows again (after sensors were enabled or disabled).</summary>
        public void Reload()
        {
            sensors = null;
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Sensors)));
        }

        private List<PidListSensorModel> Build()
        {
            var manager = MainPage.Current.PidManager;
            return manager.PidList
                .Where(p => !ActiveOnly || manager.IsEnabled(p))
                .Where(p => !OBDIIOnly || p.PidType == PIDType.OBD)
                .Where(p => !CustomOnly || p.CustomPid)
                .Where(p => ModelType != PidListModelTypes.ProfileDisabled || !manager.IsEnabled(p))
                .Where(p => ModelType != PidListModelTypes.Supported || p.IsAvailable)
                .Select(p => new PidListSensorModel(p))
                .ToList();
        }
    }
}
