using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Controls.FastChart;

public partial class FastLineChartDrawable : IDisposable
{
    internal readonly struct LabelInfo
    {
        /// <summary>
        /// Constructed from a label's drawing position and its text.
        /// </summary>
        public LabelInfo(PointF pos, string text)
        {
            Text = text;
            Position = pos.X;
        }

        /// <summary>A label with its text, the value it stands for and its place along the axis (0..1).</summary>
        public LabelInfo(string Text, double Value, float Position)
        {
            this.Text = Text;
            this.Value = Value;
            this.Position = Position;
        }

        public string Text { get; }

        public double Value { get; }

        public float Position { get; }
    }

    internal partial class SeriesScreenPoints
    {
        /// <summary>The line's points, normalised to 0..1 on both axes.</summary>
        public List<Microsoft.Maui.Graphics.PointF> Points;

        public SkiaSharp.SKColor Color;
    }

    /// <summary>The manual label step of the main Y axis (null: chosen from the values).</summary>
    public double? MainYAxisManualStep
    {
        set
        {
            if (_mainYAxis != null)
                _mainYAxis.ManualStep = value ?? 0;
            InvalidateYAxisCache();
        }
    }

    /// <summary>Prepares the chart data again from the lines (force: also the Y axis steps).</summary>
    public void RequestRecalculation(bool force)
    {
        if (force)
            InvalidateYAxisCache();
        PrepareChartData();
    }
}
