using CarScannerMaui.Controls;

namespace CarScannerMaui.Dashboard.ViewModels
{
    /// <summary>What the circular gauge draws, from the tile's settings.</summary>
    public partial class DashboardItemViewModel
    {
        /// <summary>The tile's main colour (its value's), the base of the parts' complementary colours.</summary>
        public Color Color => _item.ForeColor;
        public Color GaugeRimColor => _item.GaugeRimColor;
        public Color GaugeTickColor => _item.GaugeTickColor;
        public Color GaugeLabelColor => _item.GaugeLabelColor;
        public Color GaugeKnobColor => _item.GaugeKnobColor;
        public Color MinMaxPointersColor => _item.MinMaxPointersColor;
        public Color TitleTextColor => _item.TitleTextColor;
        public Color UnitsTextColor => _item.UnitsTextColor;
        public Color GaugeInnerBackground => _item.GaugeInnerBackgroundColor;
        public Color GaugeBlueRangeColor => _item.GaugeBlueLineColor;
        public Color GaugeGreenRangeColor => _item.GaugeGreenRangeColor;
        public Color GaugeRedRangeColor => _item.GaugeRedRangeColor;
        public ShadersCollection GaugeKnobShader => _item.GaugeKnobShader;
        public ShadersCollection ValueShader => _item.GaugeNeedleShader;
        public GaugeShapeType GaugeShapeType => _item.GaugeShapeType;
        public float ScaleRadiusFactor => 1f;

        /// <summary>Range 1 is the red zone, 2 the blue, 3 the green.</summary>
        public bool EnableGaugeRange1 => _item.GaugeRedRangeVisible;
        public bool EnableGaugeRange2 => _item.GaugeBlueRangeVisible;
        public bool EnableGaugeRange3 => _item.GaugeGreenRangeVisible;
        public float GaugeRange100Min => (float)_item.GaugeRedRangeStartValue;
        public float GaugeRange100Max => (float)_item.GaugeRedRangeEndValue;
        public double GaugeRange200Min => _item.GaugeBlueRangeStartValue;
        public double GaugeRange200Max => _item.GaugeBlueRangeEndValue;
        public double GaugeRange300Min => _item.GaugeGreenRangeStartValue;
        public double GaugeRange300Max => _item.GaugeGreenRangeEndValue;

        public double GaugeMinimum => _item.Minimum;
        /// <summary>The scale's end (a scale of 100 from its start when none is set).</summary>
        public double GaugeMaximum => _item.Maximum > _item.Minimum ? _item.Maximum : _item.Minimum + 100;
        /// <summary>A big mark every custom interval, else every eighth of the scale.</summary>
        public double GaugeSmallMarkEvery => _item.UseCustomInterval && _item.CustomInterval > 0 ? _item.CustomInterval : (GaugeMaximum - GaugeMinimum) / 8;
        public bool IsGaugeInverted => false;

        /// <summary>The speedometer shows its value in the middle; the others with pointer or circles.</summary>
        public DashboardGaugeType GaugeType => _item.ItemType switch
        {
            DashboardItemTypes.GaugeCircled => DashboardGaugeType.CenteredProgressCircleWithPointer,
            DashboardItemTypes.GaugeMinMax => DashboardGaugeType.CenteredProgressCircleWithCirclesAndBetterText,
            _ => DashboardGaugeType.CenteredProgressCircle,
        };

        public bool ShowMinMaxPointers => _item.ShowMinMaxPointers;
        public float GaugeMainCircleRadiusLarge => 0f;
        public string Label => _item.Title;

        // The linear gauge: a bar across the tile, its share of the tile's length and thickness, centred.
        public bool IsRenderLinearGauge => LiveDataModels.Count > 0;
        public double LinearGaugeLength => 0.9;
        public double LinearGaugeThickness => _item.LinearScaleSize > 0 ? _item.LinearScaleSize : 0.12;
        public double LinearGaugePosX => 0.5;
        public double LinearGaugePosY => 0.5;
        public bool LinearGaugeAppearance => _item.LinearOrientationHorizontal;
        public double LinearGaugeMininum => GaugeMinimum;
        public double LinearGaugeMaximum => GaugeMaximum;
        public double LinearGaugeSmallMarkEvery => GaugeSmallMarkEvery;
        /// <summary>The knob has no linear drawing: a line stands for it.</summary>
        public LinearGaugeIndicatorStyle LinearGaugeIndicatorStyle => _item.LinearGaugeIndicatorStyle == LinearGaugeIndicatorStyle.Knob ? LinearGaugeIndicatorStyle.Line : _item.LinearGaugeIndicatorStyle;
        public Color GaugeScaleBackground => _item.GaugeRimColor;
        public ShadersCollection GaugeScaleBackgroundShader => _item.GaugeRimShader;
        public SolidColorBrush GaugeRangeMin => new(GaugeRedRangeColor);
        public SolidColorBrush GaugeRangeMax => new(GaugeBlueRangeColor);
        public SolidColorBrush GaugeRangeInBetween => new(GaugeGreenRangeColor);
        public Color LiveDataMaxValueColor => _item.MinMaxPointersColor;
        public Color LiveDataMinValueColor => _item.MinMaxPointersColor;

        // The bar chart: one bar per sensor over the tile's scale.
        public IList<CarScannerMaui.ViewModels.LiveDataChartModelV2> LiveDataModelsV2 => LiveDataModels;
        public CarScannerMaui.ViewModels.LiveDataScale LiveData => new(_item.Title, _item.Maximum, _item.Minimum);
        public double Height => DesiredHeight;
        public double AllAxisFontSize => _item.GaugeLabelFontSize > 0 ? _item.GaugeLabelFontSize : 14;
        public double AllPaddingLeft => AllAxisFontSize * 3;
        public double AllPaddingRight => AllAxisFontSize;
        public double AllPaddingTop => AllAxisFontSize;
        public double AllPaddingBottom => AllAxisFontSize * 2;
        public float ProgressStrokePx => 0f;
    }
}
