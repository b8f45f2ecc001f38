using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace CarScannerMaui.Dashboard.Models;

/// <summary>The change notification and the type questions of a tile's settings.</summary>
public partial class DashboardItem
{
    public event PropertyChangedEventHandler? PropertyChanged;

    private bool Set<T>(ref T field, T value, [CallerMemberName] string name = "")
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
            return false;
        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        if (name == nameof(DataSources))   // the title is the first source's sensor name
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title)));
        return true;
    }

    /// <summary>The tile's type (the name the editor and the themes use for ItemType).</summary>
    [JsonIgnore]
    public DashboardItemTypes DashboardItemType { get => ItemType; set => ItemType = value; }

    /// <summary>The main colour of the tile's drawing (the value's colour).</summary>
    [JsonIgnore]
    public Color ForeColor { get => ValueNormalTextColor; set => ValueNormalTextColor = value; }

    bool isTextColoringEnabled;
    public bool IsTextColoringEnabled { get => isTextColoringEnabled; set => Set(ref isTextColoringEnabled, value); }

    /// <summary>The custom name when it overrides the sensor's name, else the first source's sensor name.</summary>
    [JsonIgnore]
    public string Title => OverrideName ? CustomName : DataSources.FirstOrDefault()?.PID?.Name ?? CustomName;

    bool fontAutoScalingDashboard = true;
    public bool FontAutoScalingDashboard { get => fontAutoScalingDashboard; set => Set(ref fontAutoScalingDashboard, value); }

    bool isSelected;
    [JsonIgnore]
    public bool IsSelected { get => isSelected; set => Set(ref isSelected, value); }

    /// <summary>The slot of the page the tile sits in.</summary>
    public int Idx { get; set; }

    public bool IsGaugeType() => ItemType is DashboardItemTypes.GaugeSpeedometer or DashboardItemTypes.GaugeCircled or DashboardItemTypes.GaugeMinMax
        or DashboardItemTypes.AnalogGauge or DashboardItemTypes.AugmentedAnalogGauge or DashboardItemTypes.AugmentedAnalogGauge_Background or DashboardItemTypes.DigitalGauge;

    public bool IsChartType() => ItemType is DashboardItemTypes.Chart or DashboardItemTypes.MiniChart;

    public bool IsBarChartType() => ItemType == DashboardItemTypes.HorizontalBar;

    public bool IsTextType() => ItemType is DashboardItemTypes.Label or DashboardItemTypes.WidgetBasic or DashboardItemTypes.WidgetDouble
        or DashboardItemTypes.DataBox or DashboardItemTypes.DataBox_Icons or DashboardItemTypes.DataBox_TwoPhases or DashboardItemTypes.DataBox_Icons_TwoPhases or DashboardItemTypes.DigitalDisplay;

    /// <summary>Tiles that show several sensors at once.</summary>
    public bool IsMultiType() => ItemType is DashboardItemTypes.WidgetDouble or DashboardItemTypes.HorizontalBar or DashboardItemTypes.Chart;

    public bool IsSingleType() => !IsMultiType() && ItemType is not (DashboardItemTypes.Undefined or DashboardItemTypes.INFO_MESSAGE);

    /// <summary>Tiles with a numeric value (all but the message and the empty slot).</summary>
    public bool CanNumeric() => ItemType is not (DashboardItemTypes.Undefined or DashboardItemTypes.INFO_MESSAGE);

    public bool IsSoundType() => CanNumeric();

    public bool IsDashboardSelected() => IsSelected;

    /// <summary>The gradient's direction in degrees (0: left to right), kept as its start and end points.</summary>
    [JsonIgnore]
    public double GradientRotation
    {
        get => Math.Round(Math.Atan2(GradientEndPoint.Y - GradientStartPoint.Y, GradientEndPoint.X - GradientStartPoint.X) * 180 / Math.PI);
        set
        {
            double radians = value * Math.PI / 180;
            (double dx, double dy) = (Math.Cos(radians) / 2, Math.Sin(radians) / 2);
            GradientStartPoint = new Point(0.5 - dx, 0.5 - dy);
            GradientEndPoint = new Point(0.5 + dx, 0.5 + dy);
        }
    }

    private static readonly System.Reflection.PropertyInfo[] StyleProperties = typeof(DashboardItem).GetProperties()
        .Where(p => p.CanRead && p.CanWrite && p.Name != nameof(ItemType) && p.IsDefined(typeof(VisualStyleAttribute), false))
        .ToArray();

    private static readonly System.Reflection.PropertyInfo[] ColorProperties = typeof(DashboardItem).GetProperties()
        .Where(p => p.CanRead && p.CanWrite && p.IsDefined(typeof(ColorStyleAttribute), false))
        .ToArray();

    /// <summary>
    /// Takes the source tile's look: its [VisualStyle] and [ColorStyle] settings, or only the [ColorStyle] colours.
    /// The tile keeps its kind, its sensors, its name and its place.
    /// </summary>
    public void copyStylesFrom(DashboardItem source, bool colorsOnly = false)
    {
        if (ReferenceEquals(source, this))
            return;
        foreach (var property in colorsOnly ? ColorProperties : StyleProperties.Union(ColorProperties))
            property.SetValue(this, property.GetValue(source));
    }
}
