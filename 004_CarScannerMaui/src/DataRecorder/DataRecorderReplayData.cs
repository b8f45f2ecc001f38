using CarScannerMaui.Common;
using Microsoft.Maui.Maps;

namespace CarScannerMaui.DataRecorder
{
    /// <summary>The colours of a replay's lines, one per record in turn.</summary>
    public enum DataRecordColor { Red, Blue, Green, Orange, Purple }

    public static class ColorConverter
    {
        public static Color GetColor(DataRecordColor color) => color switch
        {
            DataRecordColor.Red => Colors.Red,
            DataRecordColor.Blue => Colors.Blue,
            DataRecordColor.Green => Colors.Green,
            DataRecordColor.Orange => Colors.Orange,
            _ => Colors.Purple,
        };
    }

    /// <summary>One record's value at a time of the replay, linear between its own samples (held at its ends).</summary>
    public class DataRecordElementInterpolated
    {
        public DataRecordElementInterpolated(DataRecord record, double seconds, DataRecordColor color)
        {
            Record = record;
            Seconds = seconds;
            Color = color;
            var elements = record.RecordedElements;
            var upper = elements.FindIndex(e => e.SecondsAdded >= seconds);
            Value = elements.Count == 0 ? double.NaN
                : upper < 0 ? elements[^1].Value
                : upper == 0 || elements[upper].SecondsAdded == seconds ? elements[upper].Value
                : elements[upper - 1].Value + (seconds - elements[upper - 1].SecondsAdded)
                    / (elements[upper].SecondsAdded - elements[upper - 1].SecondsAdded) * (elements[upper].Value - elements[upper - 1].Value);
        }

        public DataRecord Record { get; }
        public double Seconds { get; }
        public double Value { get; }
        public DataRecordColor Color { get; }

        public override string ToString() => $"{Record.Name}: {Value:0.##} {Record.Units}";
    }

    /// <summary>A map point's recorded values (the replay shows them at the point).</summary>
    public record SelectedRecordElement(DataRecordElementInterpolated drecelement);

    public partial struct PointWithTime
    {
        [Newtonsoft.Json.JsonIgnore]
        public SelectedRecordElement[] selectedelements { get; set; }
    }

    /// <summary>A GPS point with the map's view of it: centred on it, 300 m around.</summary>
    public class LocationCameraPoint
    {
        public LocationCameraPoint(PointWithTime point)
        {
            Location = new Location(point.X, point.Y);
            Camera = MapSpan.FromCenterAndRadius(Location, Distance.FromMeters(300));
            TimeSeconds = point.TimeSeconds;
        }

        public Location Location { get; }
        public MapSpan Camera { get; }
        public double TimeSeconds { get; }
    }

    /// <summary>The replay's time line: every point a step apart, each with the GPS position and the recorded values at its time.</summary>
    public class DetailedManyUnitsChartData
    {
        public List<(TimeSpan timeFromStart, DetailedManyUnitsChartPoint data)> TimeSource { get; init; } = [];
        public TimeSpan StartTimestamp { get; init; }
        /// <summary>Seconds per step of the time line (the chart's x unit).</summary>
        public double Precision { get; init; } = 1;
        public Dictionary<string, Color> Colors { get; init; } = [];

        public static DetailedManyUnitsChartData Build(IReadOnlyList<DataRecord> records, IReadOnlyList<PointWithTime> positions, double step)
        {
            var times = records.SelectMany(r => r.RecordedElements).Select(e => e.SecondsAdded).ToList();
            if (times.Count == 0)
                return new() { Precision = step };
            var (first, last) = (times.Min(), times.Max());
            var source = new List<(TimeSpan, DetailedManyUnitsChartPoint)>();
            for (var i = 0; first + i * step <= last + step / 2; i++)
            {
                var t = first + i * step;
                var point = positions.LastOrDefault(p => p.TimeSeconds <= t);
                point = point.IsEmpty ? new PointWithTime(0, 0, t) : point;
                point.selectedelements = [.. records.Select((r, n) => new SelectedRecordElement(new DataRecordElementInterpolated(r, t, (DataRecordColor)(n % 5))))];
                source.Add((TimeSpan.FromSeconds(t), new DetailedManyUnitsChartPoint(point)));
            }
            return new() { TimeSource = source, StartTimestamp = TimeSpan.FromSeconds(first), Precision = step };
        }
    }

    public record DetailedManyUnitsChartPoint(PointWithTime point);

    public static class ViewerManyUnitsChartDataFilter
    {
        /// <summary>The time line thinned to the chosen step (a multiple of the data's own step).</summary>
        public static DetailedManyUnitsChartData Filter(DetailedManyUnitsChartData data, double step)
        {
            var every = Math.Max(1, (int)Math.Round(step / data.Precision));
            return new() { TimeSource = [.. data.TimeSource.Where((_, i) => i % every == 0)], StartTimestamp = data.StartTimestamp, Precision = data.Precision, Colors = data.Colors };
        }
    }

    public static class ViewerManyUnitsChartDataMapper
    {
        /// <summary>The data with each record's line colour.</summary>
        public static DetailedManyUnitsChartData Map(DetailedManyUnitsChartData data, Func<DataRecordColor, Color> getColor) => new()
        {
            TimeSource = data.TimeSource,
            StartTimestamp = data.StartTimestamp,
            Precision = data.Precision,
            Colors = data.TimeSource.Select(x => x.data.point.selectedelements).FirstOrDefault()?
                .ToDictionary(e => e.drecelement.Record.Name, e => getColor(e.drecelement.Color)) ?? [],
        };
    }

    /// <summary>A flat file's parameter with only its points in the visible time range; it keeps the collection it came from.</summary>
    public record DataRecordElementCollectionWithContainerReference(DataRecordElementCollectionInterpolated Collection, DataRecord[] Records);

    public static class CombinerExtensions
    {
        /// <summary>The visible points, or the current list itself when they are the same points.</summary>
        public static List<PointWithTime> GetMapPointsIfNotEquals(List<PointWithTime> current, List<PointWithTime> visible) =>
            current.Select(p => (p.X, p.Y, p.TimeSeconds)).SequenceEqual(visible.Select(p => (p.X, p.Y, p.TimeSeconds))) ? current : visible;
    }

    public static class MathExtensions
    {
        /// <summary>The track driven up to the time: the GPS points at or before it.</summary>
        public static List<LocationCameraPoint> GetGeoCameraPointsForTime(double seconds, List<PointWithTime> points) =>
            [.. points.Where(p => p.TimeSeconds <= seconds).Select(p => new LocationCameraPoint(p))];

        /// <summary>Where the car was at the time: the last point at or before it.</summary>
        public static LocationCameraPoint? GetGeoCameraPointForTime(List<LocationCameraPoint> points, double seconds) =>
            points.LastOrDefault(p => p.TimeSeconds <= seconds);
    }

    /// <summary>The tab view of the selected point's values (not shown by this build's pages): it keeps what it was given.</summary>
    public class DataRecordTabViewSelectedPage
    {
        public List<DataRecordElementCollectionWithContainerReference> Items { get; private set; } = [];

        public void BuildAndApplyItems(IDataRecordContainer container, List<DataRecordElementCollectionWithContainerReference> items, double step) => Items = items ?? [];

        public void Reset() => Items = [];
    }

    /// <summary>The recorder pages' routes: the page by its route with its session or file; the orientation wanted (no rotation happens here).</summary>
    public static class RouteMap
    {
        public record Parameters(bool IsFile, IDataRecordContainer? Container, string? Filename, bool IsLabelViewing);

        public static void RouteTo(string route, Parameters parameters, SetRoutingFlagsBase flags)
        {
            GlobalSettings.Storage.OpenedRecorderIsLabelViewingFile = parameters.IsLabelViewing;
            ShellRouting.Register();
            new DataRecorderSeparateChartsPage.RecorderRoutes().RouteTo(route, parameters.IsFile, parameters.Container, parameters.Filename);
        }
    }

    public static class ShellRouting
    {
        static bool registered;

        internal static void Register()
        {
            if (registered)
                return;
            registered = true;
            Routing.RegisterRoute(nameof(DataRecorderSeparateChartsPage), typeof(DataRecorderSeparateChartsPage));
        }

        public static void RouteTo(string route, SetRoutingFlagsBase flags)
        {
            Register();
            Shell.Current?.GoToAsync(route).ContinueWith(t => ExceptionUtils.RecordLastException(t.Exception!, nameof(RouteTo)), TaskContinuationOptions.OnlyOnFaulted);
        }
    }

    public class SetRoutingFlagsBase
    {
        public bool isHorizontal;

        public static readonly SetRoutingFlagsBase SetRouting_Orientation_Main_Portrait = new() { isHorizontal = false };
        public static readonly SetRoutingFlagsBase SetRouting_Orientation_Main_Landscape = new() { isHorizontal = true };
    }

    public class SetRouting_DataRecorderMapWithChartPage_ExpandButton_Clicked : SetRoutingFlagsBase;

    public static class CarScannerResources
    {
        public static string Translate(string key) => Localization.GetTranslation(key);
    }

    internal static class NavigationDirection
    {
        extension(NavigatedFromEventArgs args)
        {
            /// <summary>True when another page was pushed over this one.</summary>
            public bool IsForwardNavigation => args.NavigationType is NavigationType.Push or NavigationType.Insert;
        }

        extension(NavigatedToEventArgs args)
        {
            public bool IsForwardNavigation => args.NavigationType is NavigationType.Push or NavigationType.Insert;
        }

        extension(Shell shell)
        {
            /// <summary>Closes the replay's sheet: the page it is shown on goes back.</summary>
            public Task HideBottomSheetAsync() => shell.Navigation.PopAsync();
        }
    }
}

namespace CarScannerMaui.Common.Services.Recorder
{
    using CarScannerMaui.DataRecorder;

    /// <summary>The recorder's view of a flat file: each parameter with only its points in a time range.</summary>
    public class RecorderDataViewBuilder
    {
        public List<DataRecordElementCollectionWithContainerReference> BuildFilteredVisibleCollectionWithTimeRange(
            List<DataRecordElementCollectionInterpolated> collections, double step, TimeSpan from, TimeSpan to) =>
            [.. collections.Select(c => new DataRecordElementCollectionWithContainerReference(c,
                [.. c.Records.Where(r => r.Time >= from.TotalSeconds && r.Time <= to.TotalSeconds)]))];
    }
}
