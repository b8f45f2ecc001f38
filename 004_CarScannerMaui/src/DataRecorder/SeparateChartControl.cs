using Syncfusion.Maui.Toolkit.Charts;

namespace CarScannerMaui.DataRecorder
{
    /// <summary>
    /// One record of a session as a chart of its own (value over seconds from the start), for the
    /// multi-chart page: its title, the line, the axes and the zoom/pan behaviour; it reports the
    /// visible time range so the page keeps all charts on the same range.
    /// </summary>
    public class SeparateChartControl : ContentView
    {
        /// <summary>The zoom buttons' steps: the factor is divided (zoom in) or multiplied (zoom out) by it, the position moves by the factor times this.</summary>
        public const double zoomPanBehave_ZoomFactorStep = 1.25;
        public const double zoomPanBehave_ZoomPositionStep = 0.1;

        public delegate void VisibleRangeUpdatedHandler(SeparateChartControl sender, double minimum, double maximum);
        public event VisibleRangeUpdatedHandler? VisibleRangeUpdated;

        public readonly NumericalAxis xaxis = new();
        public readonly NumericalAxis yaxis = new();
        public readonly ChartZoomPanBehavior zoomPan = new() { ZoomMode = ZoomMode.X };
        public readonly SfCartesianChart chart = new() { HeightRequest = 160 };
        public readonly DataRecord Record;

        /// <summary>The shortest time range (seconds) worth zooming to.</summary>
        public double userSensibleMinimalValue = 5;

        public SeparateChartControl(DataRecord record)
        {
            Record = record;
            StyleId = "chart_" + record.Name;
            chart.XAxes.Add(xaxis);
            chart.YAxes.Add(yaxis);
            chart.ZoomPanBehavior = zoomPan;
            chart.Series.Add(new LineSeries
            {
                ItemsSource = record.RecordedElements,
                XBindingPath = nameof(DataRecordElement.SecondsAdded),
                YBindingPath = nameof(DataRecordElement.Value),
                Label = record.Name,
            });
            var values = record.RecordedElements.Select(e => e.Value).DefaultIfEmpty();
            Content = new VerticalStackLayout
            {
                Children =
                {
                    new Label { Text = $"{record.Name} ({record.Units}): {record.RecordedElements.Count} values, {values.Min():0.#}-{values.Max():0.#}" },
                    chart,
                },
            };
            _range = record.RecordedElements.Count > 0 ? record.RecordedElements[^1].SecondsAdded - record.RecordedElements[0].SecondsAdded : 0;
        }

        double _range;
        /// <summary>The visible time range in seconds; setting it reports the range to the page.</summary>
        public double XRange
        {
            get => _range;
            set
            {
                _range = value;
                var start = Record.RecordedElements.Count > 0 ? Record.RecordedElements[0].SecondsAdded : 0;
                VisibleRangeUpdated?.Invoke(this, start, start + value);
            }
        }

        public ZoomMode ZoomModeInternal
        {
            set => zoomPan.ZoomMode = value;
        }
    }

    /// <summary>A point of a flat recording file (the "filename_safe" files): parameter, time (s) and value.</summary>
    public class DataRecordPoint
    {
        public string Tp2 { get; set; } = "";
        public double Time { get; set; }
        public double Value { get; set; }

        public static explicit operator DataRecord(DataRecordPoint p) => new()
        {
            Name = p.Tp2,
            Time = p.Time,
            RecordedElements = [new DataRecordElement(p.Value, p.Time)],
        };
    }

    /// <summary>One parameter's points of a flat recording file, in time order.</summary>
    public class DataRecordElementCollectionInterpolated
    {
        public DataRecordElementCollectionInterpolated(string tp2, DataRecord[] records)
        {
            Tp2 = tp2;
            Records = records;
        }

        public string Tp2 { get; }
        public DataRecord[] Records { get; }
    }

    /// <summary>The selected point's values beside the charts.</summary>
    public class SelectedPointVerticalLayout : VerticalStackLayout
    {
    }

    /// <summary>What the recorder pages share: the folder of flat recording files, the collection opened last and the zoom debounce.</summary>
    public static class GlobalSettings
    {
        public static string LastLogDir => DataRecorderSession.Folder;
        public static StorageState Storage { get; } = new();
        public static readonly System.Timers.Timer debounceTimer = new(700) { AutoReset = false };
        public static int CurrentVideoScreenOrientation { get; set; }

        public sealed class StorageState
        {
            public List<DataRecordElementCollectionInterpolated>? OpenedRecorderListWithCollection { get; set; }
            /// <summary>The session opened last, and whether it was opened from a labelled file.</summary>
            public IDataRecordContainer? OpenedRecorderStart { get; set; }
            public bool? OpenedRecorderIsLabelViewingFile { get; set; }
        }
    }
}
