using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Controls.FastChart;

public partial class FastLineChartDrawable : IDisposable
{
    internal readonly struct LabelInfo
    {
        /// <summary>
        /// Constructed from a label's drawing position and its text.
        /// </summary>
        public LabelInfo(PointF pos, string text) { }
    }
}
