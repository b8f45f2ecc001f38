using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.Views;
using Newtonsoft.Json;
using SkiaSharp;
using SkiaSharp.Views.Maui;

namespace CarScannerMaui.Dashboard.ViewModels
{
    /// <summary>What a tile's content is: text (value and units) or a drawing (gauge, chart).</summary>
    public enum InnerContentType { TextualContent, GraphicalContent }

    /// <summary>How a tile's background tells a value past its thresholds: one warning colour, or a gradient.</summary>
    public enum DashboardItemBackgroundColorIndicationType { SingleBrush, Gradient }

    /// <summary>What BaseDashboardItemView and the content views read of a tile: its content view by item type, colours, texts, sizes.</summary>
    public partial class DashboardItemViewModel
    {
        private View _presentableContent;
        private DashboardItemTypes? _presentableContentType;

        [JsonIgnore] public DashboardItemTypes DashboardItemType => _item.ItemType;

        [JsonIgnore]
        public InnerContentType ContentType => _item.IsTextType() || _item.ItemType == DashboardItemTypes.LEDIndicator
            ? InnerContentType.TextualContent : InnerContentType.GraphicalContent;

        /// <summary>The content view for the tile's type, made once per type, bound to this view model.</summary>
        [JsonIgnore]
        public View PresentableContent
        {
            get
            {
                if (_presentableContent != null && _presentableContentType == _item.ItemType)
                    return _presentableContent;
                _presentableContentType = _item.ItemType;
                View view = _item.ItemType switch
                {
                    DashboardItemTypes.Undefined => new DashboardEmptyItemView(),
                    DashboardItemTypes.LinearGauge => new LinearGaugeDashboardItemContentView(),
                    DashboardItemTypes.HorizontalBar => new ContentView { Content = new BarChart { StyleId = "barChart", ViewModel = this } },
                    DashboardItemTypes.INFO_MESSAGE => new ActionDashboardItemView(),
                    DashboardItemTypes.LEDIndicator => new DashboardIndicatorItemContentView(),
                    DashboardItemTypes.DigitalDisplay => new HorizontalTextDashboardItemContentView(),
                    DashboardItemTypes.WidgetDouble => new ListDashboardItem(),
                    _ when _item.IsChartType() => new ChartDashboardItemContentView(),
                    _ when _item.IsGaugeType() => new GaugeDashboardItemContent(),
                    _ => new VerticalTextDashboardItemContentView(),
                };
                view.BindingContext = this;
                return _presentableContent = view;
            }
        }

        // Colours as BaseDashboardItemView compares and paints them.
        [JsonIgnore] public SKColor BackgroundColor => EffectiveBackgroundColor.ToSKColor();
        [JsonIgnore] public SKColor ForeColor => _item.ForeColor.ToSKColor();
        [JsonIgnore] public SKColor LowValueColor => _item.LowWarningBackgroundColor.ToSKColor();
        [JsonIgnore] public SKColor HighValueColor => _item.HighWarningBackgroundColor.ToSKColor();
        [JsonIgnore] public SKColor GraduationColor => _item.GaugeTickColor.ToSKColor();
        [JsonIgnore] public bool CanPaintBackgroundOnValueAlert => _item.LowWarningBackgroundChangeColor || _item.HighWarningBackgroundChangeColor;
        [JsonIgnore] public DashboardItemBackgroundColorIndicationType BackgroundColorIndicationType => DashboardItemBackgroundColorIndicationType.SingleBrush;
        [JsonIgnore] public SKColor CurrentAppliedBrushColor => BackgroundColor;

        // Texts of the text tiles.
        [JsonIgnore] public string Title => _item.Title;
        [JsonIgnore] public double TitleSize => _item.TitleFontSize > 0 ? _item.TitleFontSize : 14;
        [JsonIgnore] public double ValueTextSize => _item.ValueFontSize > 0 ? _item.ValueFontSize : 28;
        [JsonIgnore] public string Value => FirstLiveDataModel == null ? "-" : LastChangedFloatValue.ToString("0.#", System.Globalization.CultureInfo.CurrentCulture);
        [JsonIgnore] public string Units => FirstLiveDataModel?.Units ?? "";
        [JsonIgnore] public double RowHeightRequest => -1;
        [JsonIgnore] public int ChildrenCount => Math.Max(1, LiveDataModels.Count);

        // The chart tile: its chart's settings, and its value texts' fonts (the value's size and colour, the units').
        [JsonIgnore] public double? LiveDataShowTime => _item.LiveDataShowTime > 0 ? _item.LiveDataShowTime : null;
        /// <summary>The chart's grid lines' colour (the chart settings' grid lines colour).</summary>
        [JsonIgnore] public Color AxisLabelFontColor => _item.ChartGridLinesColor;
        [JsonIgnore] public bool HasLiveDataModels => LiveDataModels.Count > 0;
        /// <summary>How many sensors' values the tile labels.</summary>
        [JsonIgnore] public int LabelCount => LiveDataModels.Count;
        /// <summary>What the chart tile's view last found it shows (a gauge's nothing, one or several values).</summary>
        [JsonIgnore] public DashboardItemType ItemType { get; set; }
        /// <summary>Whether the tile's view is off screen (no platform view).</summary>
        [JsonIgnore] public bool IsBackgroundMode { get; set; }
        /// <summary>Set while the tile's fonts changed and its value texts are to be restyled.</summary>
        [JsonIgnore] public bool FontsNeedRebinding { get; set; }
        [JsonIgnore] public double BottomValueFontSize => ValueTextSize;
        [JsonIgnore] public Color BottomValueFontColor => ValueColor;
        [JsonIgnore] public double BottomUnitsFontSize => _item.UnitsFontSize > 0 ? _item.UnitsFontSize : ValueTextSize / 2;
        [JsonIgnore] public Color BottomUnitsFontColor => _item.UnitsTextColor;
        [JsonIgnore] public double BottomLabelFontSize => ValueTextSize;
        [JsonIgnore] public Color BottomLabelFontColor => _item.UnitsTextColor;
        [JsonIgnore] public double CenterLabelFontSize => ValueTextSize;
        [JsonIgnore] public Color CenterLabelFontColor => ValueColor;
        [JsonIgnore] public Color CenterValueFontColor => ValueColor;
        [JsonIgnore] public double CenterUnitsFontSize => BottomUnitsFontSize;

        // Sizes: the tile takes what its slot gives it.
        public double GetOptimalContentWidth(Size available) => -1;
        public double GetOptimalContentHeight(Size available) => -1;
        public double GetMaximumHeight() => double.PositiveInfinity;
        public double GetMaximumWidth() => double.PositiveInfinity;
    }
}
