using CarScannerMaui.Common;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Controls.FastChart;

/// <summary>
/// Describes one chart line: its values, colour and Y axis.
/// </summary>
public class ChartLineSource
{
    #region Variables

    IReadOnlyList<DoubleValueItem> items;
    YAxisType yAxis;

    #endregion

    #region Props

    /// <summary>
    /// Keeps the given list reference without copying it, so later changes to that list show
    /// through.
    /// </summary>
    public IReadOnlyList<DoubleValueItem> Items { get => items ?? [];
                                                  [MethodImpl(MethodImplOptions.NoInlining)]
                                                  set { items = value; } }
    public Color LineColor { get => Color;
                             [MethodImpl(MethodImplOptions.NoInlining)]
                                 set { Color = value; } }

    /// <summary>The line's colour.</summary>
    public Color Color { get; set; } = Colors.DodgerBlue;

    /// <summary>The line's name (its legend).</summary>
    public string Name { get; set; } = "";

    /// <summary>The values, as the live-data models hand them (the same list as Items).</summary>
    public IReadOnlyList<DoubleValueItem> SeriesSource { get => Items; set => Items = value; }

    public IReadOnlyList<DoubleValueItem> Values => Items;

    /// <summary>The line sums all values (not only the visible window).</summary>
    public bool IsTotal { get; set; }

    /// <summary>Drawing order: higher is drawn later, on top.</summary>
    public int Order { get; set; }

    public bool IsVisible { get; set; } = true;

    /// <summary>The line follows the statistics of the active mode (visible window or totals).</summary>
    public bool IsSingleLine { get; set; }

    /// <summary>The range of values the line shows; values outside it are left out.</summary>
    public double Min { get; set; } = double.MinValue;

    public double Max { get; set; } = double.MaxValue;

    public YAxisType YAxis { get => yAxis;
                             [MethodImpl(MethodImplOptions.NoInlining)]
                                 set { yAxis = value; } }
    #endregion

    #region Ctor

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ChartLineSource()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Main is the zero member, so a line whose YAxis is never set uses Main.
    /// </summary>
    public enum YAxisType
    {
        Main,
        Additional,
        /// <summary>The additional axis, drawn on the right.</summary>
        Right = Additional,
    }
    #endregion
}
