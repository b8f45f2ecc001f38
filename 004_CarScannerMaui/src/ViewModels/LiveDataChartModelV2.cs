/*
 * Keeps a rolling, time-limited history of numeric PID readings for a live chart and derives
 * minimum, maximum and average figures from it. Each float reading enters through
 * CalculateFloatPid, which lets the base class format the text and then calls AddValueItem to
 * filter outliers, append to Values, drop samples older than the show-time window, update running
 * totals and refresh the shown stats. Two stat sets exist: running totals over every accepted
 * sample since the last ResetStats, and visible stats over whatever is still in the buffer.
 * SetMinMaxAvgOnlyVisibleArea picks which set feeds Minimum, Maximum, Average and the chart line
 * bounds, and a Units change converts stored samples and stats in place instead of recomputing
 * them.
 */
namespace CarScannerMaui.ViewModels
{
    using MsgBox = CommunityToolkit.Maui.Alerts.Toast;
    using System.Buffers;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using CarScannerMaui.Common;
    using CarScannerMaui.Controls.FastChart;
    using CarScannerMaui.OBD2;
    using CarScannerMaui.OBD2.PIDS;
    using CarScannerMaui.Services;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Maui.Graphics;
    using SkiaSharp;
    using SkiaSharp.Views.Maui;

    public partial class LiveDataChartModelV2 : LiveDataBaseModel
    {
        #region PropertyChangedEventArg
        protected static PropertyChangedEventArgs PCEA_Minimum = new PropertyChangedEventArgs(nameof(Minimum));
        protected static PropertyChangedEventArgs PCEA_Maximum = new PropertyChangedEventArgs(nameof(Maximum));
        protected static PropertyChangedEventArgs PCEA_Average = new PropertyChangedEventArgs(nameof(Average));
        protected static PropertyChangedEventArgs PCEA_MinimumTotal = new PropertyChangedEventArgs(nameof(MinimumTotal));
        protected static PropertyChangedEventArgs PCEA_MaximumTotal = new PropertyChangedEventArgs(nameof(MaximumTotal));
        protected static PropertyChangedEventArgs PCEA_AverageTotal = new PropertyChangedEventArgs(nameof(AverageTotal));
        protected static PropertyChangedEventArgs PCEA_MinimumVisible = new PropertyChangedEventArgs(nameof(MinimumVisible));
        protected static PropertyChangedEventArgs PCEA_MaximumVisible = new PropertyChangedEventArgs(nameof(MaximumVisible));
        protected static PropertyChangedEventArgs PCEA_AverageVisible = new PropertyChangedEventArgs(nameof(AverageVisible));
        #endregion

        #region Properties

        /// <summary>
        /// New samples are appended at the end, so index 0 is always the oldest; TrimOldValues
        /// stops at the first sample inside the window and depends on that order.
        /// </summary>
        private ObservableRingBuffer<DoubleValueItem> _Values = new ObservableRingBuffer<DoubleValueItem>();
        public ObservableRingBuffer<DoubleValueItem> Values => _Values;


        public ObservableCollection<ChartLineSource> ChartLines { get; } = new ObservableCollection<ChartLineSource>();


        /// <summary>
        /// Window length in seconds; TrimOldValues drops samples stamped earlier than the newest
        /// stamp minus this.
        /// </summary>
        private int _LiveDataShowTime;
        public int LiveDataShowTime
        {
            set
            {
                // A new window rebuilds every stat from the buffer, but only when SetProperty
                // reports that the value really changed.
                if (SetProperty(ref _LiveDataShowTime, value))
                {
                    ResetStats();
                }
            }
        }

       
        private bool _SetMinMaxAvgOnlyVisibleArea;
        public bool SetMinMaxAvgOnlyVisibleArea
        {
            set
            {
                if (SetProperty(ref _SetMinMaxAvgOnlyVisibleArea, value))
                {
                    if (value)
                    {
                        // Totals are rebuilt before subscribing, so the first UpdateStats call
                        // already sees consistent totals and marks.
                        ResetStats();
                        Values.CollectionChanged += ValuesCollectionChanged;
                        UpdateStats();
                    }
                    else
                    {
                        Values.CollectionChanged -= ValuesCollectionChanged;
                    }
                }
            }
        }


        private double _Minimum;
        public double Minimum
        {
            get => _Minimum;
            private set
            {
                // The floor comes from MINIMUM_MINIMUM, so converted or computed values below it
                // are shown at the floor rather than as they are.
                if (value < MINIMUM_MINIMUM)
                {
                    value = MINIMUM_MINIMUM;
                }
                SetProperty(ref _Minimum, value, PCEA_Minimum);
            }
        }

        private double _Maximum;
        public double Maximum
        {
            get => _Maximum;
            private set
            {
                if (value < MINIMUM_MAXIMUM)
                {
                    value = MINIMUM_MAXIMUM;
                }
                SetProperty(ref _Maximum, value, PCEA_Maximum);
            }
        }

        private double _Average;
        public double Average
        {
            get => _Average;
            private set => SetProperty(ref _Average, value, PCEA_Average);
        }

        private double _MinimumTotal;
        public double MinimumTotal
        {
            get => _MinimumTotal;
            private set => SetProperty(ref _MinimumTotal, value, PCEA_MinimumTotal);
        }

        private double _MaximumTotal;
        public double MaximumTotal
        {
            get => _MaximumTotal;
            private set => SetProperty(ref _MaximumTotal, value, PCEA_MaximumTotal);
        }

        private double _AverageTotal;
        public double AverageTotal
        {
            get => _AverageTotal;
            private set => SetProperty(ref _AverageTotal, value, PCEA_AverageTotal);
        }

        private double _MinimumVisible;
        public double MinimumVisible
        {
            get => _MinimumVisible;
            private set => SetProperty(ref _MinimumVisible, value, PCEA_MinimumVisible);
        }

        private double _MaximumVisible;
        public double MaximumVisible
        {
            get => _MaximumVisible;
            private set => SetProperty(ref _MaximumVisible, value, PCEA_MaximumVisible);
        }

        private double _AverageVisible;
        public double AverageVisible
        {
            get => _AverageVisible;
            private set => SetProperty(ref _AverageVisible, value, PCEA_AverageVisible);
        }

        /// <summary>
        /// Indexes 0 and 1 are the Minimum and Average lines, matching the order in which the
        /// constructor adds them; reordering those Add calls changes which line these toggle.
        /// </summary>
        public bool ShowMinMax { set => ChartLines[0].IsVisible = value; }
        public bool ShowAvg { set => ChartLines[1].IsVisible = value; }

        private string _modelName;
        public string ModelName
        {
            set
            {
                // Set-once: the first non-null value sticks and later assignments are ignored.
                if (_modelName is null) _modelName = value;
            }
        }

        public override IPID SelectedPID
        {
            set
            {
                base.SelectedPID = value;
            }
        }

        #endregion

        #region Constructor and IDisposable implementation... other overrides

        /// <summary>
        /// Running totals start at the sentinels double.MaxValue and double.MinValue so the first
        /// accepted sample replaces both; trimming does not remove a sample's share from them.
        /// </summary>
        private double _totalMin;
        private double _totalMax;
        private double _totalSum;
        private int _totalCount;

        public LiveDataChartModelV2()
        {
            ChartLines.Add(new ChartLineSource { Name = "Minimum", SeriesSource = Values, Color = Colors.Blue, IsTotal = false, Order = 0, IsVisible = LiveDataSetting.Current.MinMaxLine, Min = double.MinValue, Max = double.MaxValue });
            ChartLines.Add(new ChartLineSource { Name = "Average", SeriesSource = Values, Color = Colors.Yellow, IsTotal = false, Order = 1, IsVisible = LiveDataSetting.Current.AvgLine, Min = double.MinValue, Max = double.MaxValue });
            ChartLines.Add(new ChartLineSource { Name = "Value", SeriesSource = Values, Color = Colors.Red, IsTotal = false, Order = 2, IsVisible = true, Min = double.MinValue, Max = double.MaxValue });

            // Writing the field directly skips the setter, so ResetStats and the change
            // notification do not run during construction.
            _LiveDataShowTime = LiveDataSetting.Current.LiveDataShowTime;

            _totalMin = double.MaxValue;
            _totalMax = double.MinValue;
            _totalSum = 0;
            _totalCount = 0;

            _itemSKColor = App.IsLightTheme ? LightColor : DarkColor;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        private void App_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e) => ItemSKColor = ItemColor.ToSKColor();

        #endregion

        protected override void CalculateFloatPid(IPIDFloatValue fpid)
        {
            base.CalculateFloatPid(fpid);
            AddValueItem(fpid.FloatValue.Value, fpid.DBEStamp);
            // forceMainThread marshals the notification onto the main thread when the reading
            // arrives on another thread.
            NotifyPropertyChanged(nameof(Value), forceMainThread: true);
        }


        #region Unit Conversion (interception)


        public override string Units
        {
            set
            {
                // The unit is read before the base setter runs, because that setter may replace
                // the value with "times" or "unit".
                var previousUnit = UnitsHelper.GetUnits(Units);
                base.Units = value;
                var newUnit = UnitsHelper.GetUnits(Units);
                if (previousUnit == newUnit || Values.IsEmpty) return;

                // Without a conversion from the previous unit, stored samples and stats stay in
                // the old scale.
                if (!UnitsHelper.TryGetConversionFunction(previousUnit, out var func))
                    return;

                foreach (var item in Values)
                {
                    item.Value = func(item.Value);
                }

                // Update chart line values (not collection) to prevent full redraw
                foreach (var chartLine in ChartLines)
                {
                    // Update values
                    chartLine.Min = func(chartLine.Min);
                    chartLine.Max = func(chartLine.Max);

                    // Update internal list values
                    for (int i = 0; i < chartLine.Values.Count; i++)
                    {
                        chartLine.Values[i].Value = func(chartLine.Values[i].Value);
                    }
                }

                // Update model stats (convert existing values, do not recalc)
                Minimum = func(Minimum);
                Maximum = func(Maximum);
                Average = func(Average);

                MinimumTotal = func(MinimumTotal);
                MaximumTotal = func(MaximumTotal);
                AverageTotal = func(AverageTotal);

                MinimumVisible = func(MinimumVisible);
                MaximumVisible = func(MaximumVisible);
                AverageVisible = func(AverageVisible);

                // Update running total variables
                _totalMin = func(_totalMin);
                _totalMax = func(_totalMax);
                // The sum is rebuilt from the converted average instead of converting the sum, so
                // conversions with an offset stay correct: with x*1.8+32, two samples summing 20
                // give func(10)*2 = 100, whereas func(20) would give 68.
                _totalSum = _totalCount == 0 ? 0 : func(_totalSum / _totalCount) * _totalCount;
            }
        }
        #endregion

        #region Add Item and Stats Helpers
        private void AddValueItem(double value, TimeSpan time)
        {
            // Set before filtering, so a rejected reading still advances the clock and with it the
            // trim cutoff.
            LastReadTime = time;

            // Outlier Suppression Logic
            // Filter obvious OBD errors (e.g. 65535 RPM or other spikes)
            if (LiveDataSetting.Current.OutlierSuppression != OutlierSuppressionMode.None)
            {
                double validMin, validMax;

                if (LiveDataSetting.Current.OutlierSuppression == OutlierSuppressionMode.Chart)
                {
                    // These are refreshed only by UpdateStats while SetMinMaxAvgOnlyVisibleArea is
                    // true, so the totals serve as the baseline otherwise.
                    validMin = _SetMinMaxAvgOnlyVisibleArea ? MinimumVisible : MinimumTotal;
                    validMax = _SetMinMaxAvgOnlyVisibleArea ? MaximumVisible : MaximumTotal;
                }
                else // Total
                {
                    // In Total mode an empty buffer yields an unbounded baseline, though the check
                    // below is skipped then anyway.
                    validMin = Values.Count == 0 ? double.MinValue : MinimumTotal;
                    validMax = Values.Count == 0 ? double.MaxValue : MaximumTotal;
                }

                // Only filter if we have a reference baseline (Values not empty)
                if (Values.Count > 0)
                {
                    // Tolerance 3.0x allows rapid changes but blocks extreme outliers
                    double range = validMax - validMin;
                    // Widening to at least 10 keeps flat signals usable: with min and max both 50,
                    // readings from 20 to 80 pass; with 700 to 900 the range is 200 and anything
                    // above 1500 or below 100 is dropped.
                    if (range < 10) range = 10;

                    if (value > validMax + range * 3.0 || value < validMin - range * 3.0)
                    {
                        return;
                    }
                }
            }

            // Every new sample starts valid; only ResetStats marks samples below MINIMUM_MINIMUM
            // as invalid.
            var item = new DoubleValueItem { Value = value, DBEStamp = time, IsValid = true };

            Values.Add(item);

            TrimOldValues();

            UpdateTotalStatsOnAdd(value);

            UpdateStats();
        }

        private void TrimOldValues()
        {
            if (Values.IsEmpty) return;

            // Example: newest stamp 100 s with a 30 s window gives a cutoff of 70 s, so samples
            // stamped before 70 s are removed from the front.
            TimeSpan cutoff = LastReadTime - TimeSpan.FromSeconds(_LiveDataShowTime);

            while (Values.Count > 0)
            {
                var first = Values.RingElementAt(0);

                if (first.DBEStamp < cutoff)
                {
                    Values.RemoveAt(0);
                    continue;
                }

                break;
            }
        }
        private void ResetStats()
        {

            _totalMin = double.MaxValue;
            _totalMax = double.MinValue;
            _totalSum = 0;
            _totalCount = 0;
            // The public totals are cleared first and then overwritten below, so listeners see
            // zeros briefly during the rebuild.
            MinimumTotal = 0;
            MaximumTotal = 0;
            AverageTotal = 0;

            for (int i = 0; i < Values.Count; i++)
            {
                var item = Values.RingElementAt(i);
                // Samples below the floor are marked invalid so ComputeVisibleStats skips them,
                // and they are left out of the totals.
                if (item.Value < MINIMUM_MINIMUM) item.IsValid = false;
                else
                {
                    if (item.Value < _totalMin) _totalMin = item.Value;
                    if (item.Value > _totalMax) _totalMax = item.Value;

                    _totalSum += item.Value;
                    _totalCount++;
                    item.IsValid = true;
                }
            }

            // Sentinels left untouched mean no valid sample, so zero is published instead of the
            // extreme double values.
            MinimumTotal = _totalMin == double.MaxValue ? 0 : _totalMin;
            MaximumTotal = _totalMax == double.MinValue ? 0 : _totalMax;
            AverageTotal = _totalCount == 0 ? 0 : _totalSum / _totalCount;

            // With visible-area mode on, UpdateStats below fills Minimum, Maximum and Average from
            // the buffer instead.
            if (!_SetMinMaxAvgOnlyVisibleArea)
            {
                Minimum = MinimumTotal;
                Maximum = MaximumTotal;
                Average = AverageTotal;
            }

            // update only visible area
            UpdateStats();


        }




        /// <summary>
        /// Incremental counterpart of ResetStats: min and max only ever widen, and the average is
        /// recomputed from the running sum and count, so totals cover every accepted sample since
        /// the last reset, not just the buffer.
        /// </summary>
        private void UpdateTotalStatsOnAdd(double value)
        {
            if (value < MINIMUM_MINIMUM) return;
            if (value < _totalMin)
                MinimumTotal = _totalMin = value;

            if (value > _totalMax)
                MaximumTotal = _totalMax = value;

            _totalSum += value;
            _totalCount++;
            AverageTotal = _totalSum / _totalCount;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ComputeVisibleStats(out double min, out double max, out double avg, out int validCount)
        {
            // Same sentinel scheme as the totals; UpdateStats maps an untouched min or max to
            // zero.
            min = double.MaxValue;
            max = double.MinValue;
            double sum = 0;
            validCount = 0;

            var vals = Values;
            int count = vals.Count;
            for (int i = 0; i < count; i++)
            {
                var item = vals.RingElementAt(i);
                if (!item.IsValid) continue;

                var value = item.Value;
                if (value < min) min = value;
                if (value > max) max = value;

                sum += value;
                validCount++;
            }

            // An empty buffer or one holding only invalid samples gives an average of zero rather
            // than dividing by zero.
            avg = validCount == 0 ? 0 : sum / validCount;
        }
        #endregion

        #region Update Stats
        /// <summary>
        /// Each call scans the whole buffer when visible-area mode is on, and runs after every
        /// accepted sample.
        /// </summary>
        private void UpdateStats()
        {
            if (_SetMinMaxAvgOnlyVisibleArea)
            {
                ComputeVisibleStats(out var visibleMin, out var visibleMax, out var visibleAvg, out _);

                MinimumVisible = visibleMin == double.MaxValue ? 0 : visibleMin;
                MaximumVisible = visibleMax == double.MinValue ? 0 : visibleMax;
                AverageVisible = visibleAvg;

                Minimum = MinimumVisible;
                Maximum = MaximumVisible;
                Average = AverageVisible;
            }
            else
            {
                Minimum = MinimumTotal;
                Maximum = MaximumTotal;
                Average = AverageTotal;
            }

            foreach (var chart in ChartLines)
            {
                if (chart.Values == null) continue;
                // Single-line charts follow the currently shown stats, while other chart lines
                // always span the totals.
                if (chart.IsSingleLine)
                {
                    chart.Min = Minimum;
                    chart.Max = Maximum;
                }
                else
                {
                    chart.Min = MinimumTotal;
                    chart.Max = MaximumTotal;
                }
            }
        }

        #endregion

        #region Colors

        public Color ItemColor
        {
            // Converts the stored SKColor channels back to a MAUI Color.
            get => Color.FromRgba(_itemSKColor.Red, _itemSKColor.Green, _itemSKColor.Blue, _itemSKColor.Alpha);
            set
            {
                var color = value.ToSKColor();
                // Comparing in SKColor form avoids a change notification when the new color
                // converts to the current value.
                if (color != _itemSKColor)
                {
                    ItemSKColor = color;
                }
            }
        }

        private SKColor _itemSKColor;
        public SKColor ItemSKColor { get => _itemSKColor; private set => SetProperty(ref _itemSKColor, value, sender: this); }

        #endregion
    }
}
