namespace CarScannerMaui.Dashboard
{
    /// <summary>The page layouts (one per Dash_* template) and the selector's other screens (AppSettings...).</summary>
    public enum DashboardTypes
    {
        BigTop, Table, Vertical3x3, Horizontal3x3, ThreeVertical, Fourtable, FourX5, FourX6, Five_big_in_center,
        Fivevertical, FiveX5, Sixtable, SixX5, Eightvertical, just1, DashType_just2, DigitalInstruments, AppSettings,
        StandardGauges, SingleGaugeView, BigTopFive, Eighttable, ThreeX3,
    }

    /// <summary>The kinds of tile: those of the dashboard pages and those the tile type converters name.</summary>
    public enum DashboardItemTypes
    {
        Undefined, GaugeSpeedometer, GaugeCircled, GaugeMinMax, WidgetBasic, WidgetDouble, Chart, Label, HorizontalBar,
        INFO_MESSAGE, AnalogGauge, AugmentedAnalogGauge, AugmentedAnalogGauge_Background, DataBox, DataBox_Icons,
        DataBox_Icons_TwoPhases, DataBox_TwoPhases, DigitalDisplay, DigitalGauge, LEDIndicator, LinearGauge, MiniChart,
    }

    public enum DashboardItemTitlePositions { Inside, Top, Bottom }

    /// <summary>What a chart tile shows with its chart: no value labels (a gauge's), one sensor's value, several sensors' values.</summary>
    public enum DashboardItemType { Gauge, ChartSingleValueBottomLabel, ChartMultiValueBottomLabel }

    public enum DashboardItemViewModelMode { UiForMobileUI, UiForCarPlay }

    /// <summary>How the Android Auto / CarPlay screen shows a page's items.</summary>
    public enum CarPlayDashboardStyle { List, Grid, Gauges }

    /// <summary>Preview images of the layouts.</summary>
    public static class Constants
    {
        public const string DASH_SPLIT_JPG = "dash_split.jpg";
        public const string DASH_1BIG4SMALL_TOP_JPG = "dash_1big4small_top.jpg";
        public const string DASH_2_1_1_2_LIST_TOP_JPG = "dash_2_1_1_2_list_top.jpg";
        public const string DASH_3_1_1_3_LIST_TOP_JPG = "dash_3_1_1_3_list_top.jpg";
        public const string DASH_3HORIZONTAL_JPG = "dash_3horizontal.jpg";
    }
}

namespace CarScannerMaui.Controls
{
    public enum GaugeShapeType { Arc, PartialCircle1, PartialCircle2, EnclosedCircle }

    public enum GaugeNeedleStyle { Default, Fill, FillWithPointer }

    public enum LinearGaugeIndicatorStyle
    {
        Knob, Line, TriangleUp, TriangleDown, ArrowUp, ArrowDown, TriangleLeft, TriangleRight, ArrowLeft, ArrowRight,
    }

    /// <summary>Fonts a tile's texts can use.</summary>
    public enum FontNames { DejaVu, Roboto, LCD }

    /// <summary>The surface shaders of SKShadersCollection (Default: plain colour; None: nothing drawn).</summary>
    public enum ShadersCollection
    {
        Default, None, Aluminium, Chrome, CarbonFiber, Checkerboard, BrushedMetal, WoodGrain, Honeycomb, PerlinNoise,
        FineGrid, DiagonalGrid,
    }
}
