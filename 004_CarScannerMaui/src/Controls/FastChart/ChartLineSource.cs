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
