using System.Collections.Specialized;
using SkiaSharp;

namespace CarScannerMaui.ViewModels
{
    /// <summary>The chart card's settings and texts, and the limits of its statistics.</summary>
    public partial class LiveDataChartModelV2
    {
        /// <summary>Values below this are not counted (an ECU's "no value" marker, far below any reading).</summary>
        public const double MINIMUM_MINIMUM = -1e6;

        /// <summary>The lowest maximum the card reports.</summary>
        public const double MINIMUM_MAXIMUM = -1e6;

        public static readonly SKColor LightColor = new(0x1E, 0x88, 0xE5);

        public static readonly SKColor DarkColor = new(0xFF, 0x8A, 0x65);

        public string Title { get; set; } = "";

        public string TitleCommandIcon { get; set; } = "";

        public string MinimizedValueText { get; set; } = "";

        public bool MinimizedValueTextIsVisible { get; set; }

        public long ValueBackgroundColor { get; set; }

        public bool IsLocked { get; set; }

        public double MinimumY { get; set; }

        public double MaximumY { get; set; }

        public bool YAutoscale { get; set; } = true;

        public bool XAutoscale { get; set; } = true;

        /// <summary>Seconds of data the chart shows.</summary>
        public double XViewport { get; set; } = LiveDataSetting.Current.LiveDataShowTime;

        /// <summary>The page's requests for the card's sensor.</summary>
        public event Action<List<OBD2.OBDRequest>>? Delegate;

        public void SendRequests(List<OBD2.OBDRequest> requests) => Delegate?.Invoke(requests);

        /// <summary>In visible-area mode each added or dropped value updates the statistics.</summary>
        private void ValuesCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => UpdateStats();
    }
}
