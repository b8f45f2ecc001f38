using CarScannerMaui.Common;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Controls.FastChart;

/// <summary>
/// Describes one chart line. Its properties are write-only and fill the private fields.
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
    public IReadOnlyList<DoubleValueItem> Items { [MethodImpl(MethodImplOptions.NoInlining)]
                                                  set { items = value; } }
    public Color LineColor { [MethodImpl(MethodImplOptions.NoInlining)]
                                 set { } }

    public YAxisType YAxis { [MethodImpl(MethodImplOptions.NoInlining)]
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
        Additional
    }
    #endregion
}
