using System.Collections.ObjectModel;
using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.Controls.FastChart;

public partial class FastLineChart
{
    /// <summary>
    /// Hands the chart's lines and settings to the drawable before it paints. Without a platform
    /// handler (no dispatcher to recalculate on) a pending change is prepared here, before the paint.
    /// </summary>
    private void SyncDrawable()
    {
        if (_drawable == null)
            return;
        _drawable.Lines = GetValue(LinesProperty) as ObservableCollection<ChartLineSource>;
        _drawable.ChartType = (ChartItemTypes)GetValue(ChartTypeProperty);
        _drawable.DisplayedTimeRangeSeconds = (double?)GetValue(DisplayedTimeRangeSecondsProperty);
        _drawable.TopPadding = (double)GetValue(TopPaddingProperty);
        _drawable.BottomPadding = (double)GetValue(BottomPaddingProperty);
        _drawable.ChartLineWidth = (float)(double)GetValue(ChartLineWidthProperty);
        if (_needsRecalculation && Handler?.MauiContext == null)
        {
            _needsRecalculation = false;
            _drawable.RequestRecalculation(false);
        }
    }

    private ChartGridLines? gridLines;

    /// <summary>The chart's grid lines (those of the time axis and of the main value axis).</summary>
    public ChartGridLines GridLines => gridLines ??= new(this);

    /// <summary>The grid lines' look: setting their colour redraws the chart with it.</summary>
    public sealed class ChartGridLines(FastLineChart chart)
    {
        public Color Color
        {
            get => chart.xAxis.GridLineColor;
            set
            {
                chart.xAxis.GridLineColor = chart.mainYAxis.GridLineColor = value;
                chart.RequestRecalculation();
            }
        }
    }

    /// <summary>Forgets the drawn data (the lines stay).</summary>
    public void Clear()
    {
        _drawable?.UnsubscribeAndClear();
        RequestRecalculation();
    }
}
