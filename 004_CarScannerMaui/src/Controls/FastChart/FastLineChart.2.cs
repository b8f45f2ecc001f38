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
        _drawable.ChartLineWidth = 4;
        if (_needsRecalculation && Handler?.MauiContext == null)
        {
            _needsRecalculation = false;
            _drawable.RequestRecalculation(false);
        }
    }

    /// <summary>Forgets the drawn data (the lines stay).</summary>
    public void Clear()
    {
        _drawable?.UnsubscribeAndClear();
        RequestRecalculation();
    }
}
