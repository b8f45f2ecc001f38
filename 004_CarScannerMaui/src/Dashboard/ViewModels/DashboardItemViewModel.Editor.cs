using System.ComponentModel;
using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.Dashboard.ViewModels
{
    /// <summary>What the item editor's sections ask of the edited item: which rows show, the alarms' sounds.</summary>
    public partial class DashboardItemViewModel
    {
        /// <summary>Which editor rows show for the edited item; the sections follow its changes.</summary>
        public static readonly EditorElementsVisibility elementVisible = new();

        /// <summary>Element[tag]: whether the rows tagged so show for the edited item.</summary>
        public static EditorElementsVisibility Element => elementVisible;

        /// <summary>What the high alarm plays (its sound).</summary>
        public string GetSpeechForHigherAlarm() => SoundNameHigh;

        /// <summary>What the low alarm plays (its sound).</summary>
        public string GetSpeechForLowerAlarm() => SoundNameLow;
    }

    /// <summary>
    /// The editor rows' visibility for the edited item. A row's tag names the kind of item it is for ("Gauge",
    /// "Chart", "BarChart", "Text", "Numeric") or the setting it depends on ("Gradient"); untagged rows always show.
    /// </summary>
    public sealed class EditorElementsVisibility : INotifyPropertyChanged
    {
        private DashboardItem? item;

        // Held weakly: the instance is static, and each editor section subscribes as it is made.
        private readonly WeakEventManager propertyChanged = new();

        public event PropertyChangedEventHandler? PropertyChanged
        {
            add => propertyChanged.AddEventHandler(value);
            remove => propertyChanged.RemoveEventHandler(value);
        }

        /// <summary>The edited item; setting it (again) re-evaluates every row.</summary>
        public DashboardItem? EditedItem
        {
            get => item;
            set
            {
                item = value;
                propertyChanged.HandleEvent(this, new PropertyChangedEventArgs(nameof(EditedItem)), nameof(PropertyChanged));
            }
        }

        public bool this[string? tag] => item == null || tag switch
        {
            "Gauge" => item.IsGaugeType(),
            "Chart" => item.IsChartType(),
            "BarChart" => item.IsBarChartType(),
            "Text" => item.IsTextType(),
            "Numeric" => item.CanNumeric(),
            "Gradient" => item.ShowGradientBackground,
            _ => true,
        };
    }
}
