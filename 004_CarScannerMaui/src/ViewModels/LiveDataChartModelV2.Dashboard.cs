using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.ViewModels
{
    /// <summary>What a dashboard tile reads of one of its sensors: the data source with its running statistics, the line colour.</summary>
    public partial class LiveDataChartModelV2
    {
        public DashboardItemDataSource DataSourceModel { get; set; } = new();

        public Brush ChartColor => new SolidColorBrush(ItemColor);

        /// <summary>The sensor's colour in a tile's value texts (its chart colour).</summary>
        public Color Color => ItemColor;

        /// <summary>Decimals a tile shows of the value (as NumericValueWithScale rounds it).</summary>
        public int DecimalPrecision => 1;

        /// <summary>The tile showing this sensor (its chart tile's view sets it).</summary>
        public Dashboard.ViewModels.DashboardItemViewModel? DashboardItemVM { get; set; }

        /// <summary>The sensor's latest value in the row's units.</summary>
        public double Value0 => ToUserUnits(NumericValueAsDouble);

        private string? valueText;

        /// <summary>The latest value as a chart tile's labels show it (its view writes it from Value0); raised on each new value.</summary>
        public string? Value { get => valueText; set => SetProperty(ref valueText, value); }
    }
}

namespace CarScannerMaui.ViewModels
{
    /// <summary>The value a gauge shows and its change event.</summary>
    public partial class LiveDataChartModelV2
    {
        private double? numericValueOverride;
        private readonly Dictionary<EventHandler<System.ComponentModel.PropertyChangedEventArgs>, System.ComponentModel.PropertyChangedEventHandler> valueChangedHandlers = [];

        /// <summary>The sensor's value (a gauge showing one value for all its needles sets it).</summary>
        public double NumericValueAsDouble
        {
            get => numericValueOverride ?? (SelectedPID is OBD2.PIDS.IPIDFloatValue pid ? pid.Value : 0);
            set => numericValueOverride = value;
        }

        public double MinValueDouble => DataSourceModel.ActualMinFloatValue;

        public string NumericValueWithScale => NumericValueAsDouble.ToString("0.#", System.Globalization.CultureInfo.CurrentCulture);

        /// <summary>Raised when the sensor's value (its text) changes; the tile's data source takes the value first.</summary>
        public event EventHandler<System.ComponentModel.PropertyChangedEventArgs> ValueChanged
        {
            add
            {
                System.ComponentModel.PropertyChangedEventHandler handler = (sender, e) =>
                {
                    if (e.PropertyName is not (nameof(TextValue) or nameof(TextValueWithUnits)))
                        return;
                    numericValueOverride = null;
                    DataSourceModel.LastChangedFloatValue = NumericValueAsDouble;
                    value(sender, e);
                };
                valueChangedHandlers[value] = handler;
                PropertyChanged += handler;
            }
            remove
            {
                if (valueChangedHandlers.Remove(value, out var handler))
                    PropertyChanged -= handler;
            }
        }
    }
}

namespace CarScannerMaui.ViewModels
{
    /// <summary>A sensor's scale as a chart reads it: its label and its upper and lower ends (0 when unknown).</summary>
    public sealed record LiveDataScale(string LabelRu, double UpperTextValue, double LowerTextValue);

    public partial class LiveDataChartModelV2
    {
        public LiveDataScale LiveDataModel => new(ShortName, 0, 0);

        public double RoundedValue() => Math.Round(NumericValueAsDouble, 1);
    }
}
