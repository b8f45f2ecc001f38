using System.ComponentModel;

namespace CarScannerMaui.Settings
{
    /// <summary>The trouble-code pages' settings: unit selection and scan mode (for the session), the filters (kept in the store).</summary>
    public partial class SharedSettings
    {
        /// <summary>Per unit of the DTC unit list (by its index): selected for the scan.</summary>
        public static bool[] dtcEcuSelected { get; } = new bool[256];

        /// <summary>True: every selected unit is scanned; false: only those found answering.</summary>
        public static bool dtcScanAll { get; set; }

        /// <summary>The unit list's index of the engine unit, the one selected when the selection is reset.</summary>
        public static int internalEcuIndex { get; set; }

        /// <summary>True: the unit-by-unit (v3) pages; false: the wizard.</summary>
        public static bool DtcToNewStyle { get => Instance.Get(true); set => Instance.Set(value); }

        /// <summary>Set while the results page shows that the readiness tests were off on the last drive.</summary>
        public static bool ConditionTestsOffLastDrive { get; set; }

        /// <summary>Hides the codes the app has no text for (and the reserved ones) in the results.</summary>
        public bool BadDTCFilterOn { get => Instance.Get(false); set => Instance.Set(value); }

        public const string ShowOnlyDtcDescriptionPropertyName = nameof(ShowOnlyDtcDescription);

        public static event PropertyChangedEventHandler? ShowOnlyDtcDescriptionPropertyChanged;

        public static bool _ShowOnlyDtcDescription => Instance.ShowOnlyDtcDescription;

        /// <summary>The code lists show only the codes that have a description.</summary>
        public bool ShowOnlyDtcDescription
        {
            get => Instance.Get(false);
            set
            {
                Instance.Set(value);
                ShowOnlyDtcDescriptionPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(ShowOnlyDtcDescriptionPropertyName));
            }
        }
    }
}

namespace CarScannerMaui.Settings
{
    public partial class SharedSettings
    {
        public const string BaseFont = nameof(DtcWizardFontSize);

        /// <summary>The wizard's text size.</summary>
        public int DtcWizardFontSize { get => Instance.Get(16); set => Instance.Set(value); }

        /// <summary>The store, as the pages write single settings by name.</summary>
        public static SharedSettings AppSettings => Instance;
    }
}
