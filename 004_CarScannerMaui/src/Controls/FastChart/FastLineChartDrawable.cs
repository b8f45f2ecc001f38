/*
 * Draws a live line or area chart with SkiaSharp in two stages. PrepareChartData snapshots the
 * line sources and finds the X range, trimmed to the displayed time window. It also finds a
 * separate Y range for the left and right axes and maps every point to fractions 0..1. It builds
 * grid positions and labels, then swaps a complete PreparedChartData into _data under lock_object
 * and raises OnPrepared. Draw reads that snapshot, preparing it first if none exists, and sizes
 * the paddings from the label text widths. When the surface size or paddings change, it rebuilds
 * the Y labels for the real plot height. It then paints the grids, the labels and every series.
 */
using CarScannerMaui.Common;
using CarScannerMaui.Dashboard.Models;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using System.Runtime.CompilerServices;
using NO = System.Runtime.CompilerServices.MethodImplOptions;
using Pf = Microsoft.Maui.Graphics.PointF;
using PD = CarScannerMaui.Controls.FastChart.FastLineChartDrawable.PreparedChartData;

namespace CarScannerMaui.Controls.FastChart;

public partial class FastLineChartDrawable : IDisposable
{
    /// <summary>
    /// Height of one Y grid row as a multiple of the label font size: with a 10 px font each row
    /// takes 35 px of plot height.
    /// </summary>
    private const float LINE_HEIGHT_K = 3.5f;

    /// <summary>
    /// Manual Y step last applied by PrepareYLeft or PrepareYRight (0 when the step was chosen
    /// automatically); InvalidateYAxisCache puts both back to negative infinity.
    /// </summary>
    private double LastCustomStepYLeft  = double.NegativeInfinity;
    private double LastCustomStepYRight = double.NegativeInfinity;

    private   IList<ChartLineSource>        _lines;
    private   ChartItemTypes                _chartType;
    private   double?                       _displayedTimeRangeSeconds;
    private   FastLineChartYAxis            _mainYAxis;
    private   FastLineChartYAxis            _additionalYAxis;
    private   FastLineChartXAxis            _xAxis;
    private   double                        _topPadding;
    private   double                        _bottomPadding;
    private   bool                          _showUnitsOnYAxes = true;
    private   float                         _chartLineWidth;
    /// <summary>
    /// Whole snapshot built by PrepareChartData and swapped in under lock_object; Draw also
    /// replaces its Y label and Y grid lists when the plot size changes.
    /// </summary>
    internal  FastLineChartDrawable.PreparedChartData? _data     = null;
    private   bool                          _disposed     = false;
    private   Action?                       _onPrepared;
    /// <summary>
    /// Предложенные числа для шага несколько интерпретируются (находятся ближайшие)
    /// </summary>
    private   static      double[]           nice;
    /// <summary>
    /// Only these label formats are accepted for Y labels; any other LabelFormat falls back to F0.
    /// </summary>
    private static readonly string[]         FixedFormats = new string[7] { "F0", "F1", "F2", "F3", "F4", "F5", "F6" };
    private readonly        object           lock_object  = new();

    /// <summary>
    /// Surface size and paddings seen by the last Draw that rebuilt the Y labels; PrepareChartData
    /// passes the height and paddings to the Y preparation, and before the first draw they are all
    /// 0.
    /// </summary>
    private                 float            _lastWidth;
    private                 float            _lastHeight;
    private                 float            _lastLeftPadding;
    private                 float            _lastRightPadding;
    private                 float            _lastTopPadding;
    private                 float            _lastBottomPadding;

    /// <summary>
    /// Paints and font are reused across every draw; their style, colour, width and size are set
    /// again right before each use.
    /// </summary>
    private                 SkiaSharp.SKPaint   paint;
    private readonly        SkiaSharp.SKFont    skFont;
    private                 SkiaSharp.SKPaint   fillPaint;
    private                 SkiaSharp.SKPaint outlinePaint = new();
    private                 SkiaSharp.SKPaint?  paint_CalculateYAxisPadding;

    public IList<ChartLineSource>        Lines               { [MethodImpl(NO.NoInlining)] set { _lines                      = value;        } }
    public ChartItemTypes                ChartType           { [MethodImpl(NO.NoInlining)] set { _chartType                  = value;        } }
    public double?                       DisplayedTimeRangeSeconds { [MethodImpl(NO.NoInlining)] set   { _displayedTimeRangeSeconds = value; } }
    public FastLineChartYAxis            MainYAxis           { [MethodImpl(NO.NoInlining)] set { _mainYAxis                  = value;        } }
    public FastLineChartYAxis            AdditionalYAxis     { [MethodImpl(NO.NoInlining)] set { _additionalYAxis            = value;        } }
    public FastLineChartXAxis            XAxis               { [MethodImpl(NO.NoInlining)] set { _xAxis                      = value;        } }
    public double                        TopPadding          { [MethodImpl(NO.NoInlining)] set { _topPadding                 = value;        } }
    public double                        BottomPadding       { [MethodImpl(NO.NoInlining)] set { _bottomPadding              = value;        } }
    public bool                          ShowUnitsOnYAxes    { [MethodImpl(NO.NoInlining)] set { _showUnitsOnYAxes           = value;        } }
    /// <summary>
    /// Stores half the assigned width: setting 4 gives a stroke of 2 for area outlines, and
    /// DrawSplineLine still keeps at least 1.
    /// </summary>
    public float                         ChartLineWidth      { [MethodImpl(NO.NoInlining)] set { _chartLineWidth             = (float) value / 2f; } }
    public event Action?                OnPrepared          { [MethodImpl(NO.NoInlining)] add { _onPrepared                 += value;       } [MethodImpl(NO.NoInlining)] remove { _onPrepared -= value; } }

    [MethodImpl(NO.NoInlining)]
    public FastLineChartDrawable()
    {
        paint     = new SKPaint { IsAntialias = true };
        skFont    = new SKFont();
        fillPaint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill };
    }

    // Для ОСЕЙ ординат
    [MethodImpl(NO.NoInlining)]
    internal void InvalidateYAxisCache()
    {
        LastCustomStepYLeft  = double.NegativeInfinity;
        LastCustomStepYRight = double.NegativeInfinity;
    }

    // Главный метод: подготовка данных
    [MethodImpl(NO.NoInlining)]
    public void PrepareChartData()
    {
        // With no source list set, nothing changes and any earlier _data stays in place.
        if (_lines is null) return;

        List<ChartLineSource> list;
        // Copying under the lock lets the rest of the method walk a list that other code cannot
        // change underneath it.
        lock (lock_object)
            list = _lines.ToList();

        // An empty list leaves _data unchanged and raises no OnPrepared.
        if (list.Count == 0)
        {
            ReturnLinesSnapshot(list);
            return;
        }

        // A new object is filled and published only when complete, so Draw never sees a half-built
        // snapshot.
        PD data = new();

        lock (lock_object)
        {
            // 1. Диапазоны данных (X, Левый Y, Правый Y)
            List<double> xs = list.SelectMany(l => l.Items).Where(i => i is not null).Select(i => i.X).ToList();
            (double minX   , double maxX   ) = xs.Count > 0 ? (xs.Min(), xs.Max()) : (0, 1);
            // The window only narrows the range: when the data span is shorter than the window,
            // minX stays at the oldest point. Example: X from 0 to 100 and a 30 s window give minX
            // 70.
            if (_displayedTimeRangeSeconds is double timeRange && maxX - timeRange > minX)
                minX = maxX - timeRange;

            // The sentinels stay crossed (min greater than max) when an axis has no point inside
            // the window, and the checks after the loop turn that into the range 0..1.
            double minYLeft  = double.MaxValue, maxYLeft  = double.MinValue;
            double minYRight = double.MaxValue, maxYRight = double.MinValue;
            foreach (ChartLineSource line in list)
            {
                foreach (DoubleValueItem item in line.Items)
                {
                    // Null items and points older than the window do not affect the Y ranges.
                    if (item is null || item.X < minX) continue;

                    if (line.YAxis == ChartLineSource.YAxisType.Right)
                    {
                        minYRight = Math.Min(minYRight, item.Y);
                        maxYRight = Math.Max(maxYRight, item.Y);
                    }
                    else
                    {
                        minYLeft = Math.Min(minYLeft, item.Y);
                        maxYLeft = Math.Max(maxYLeft, item.Y);
                    }
                }
            }
            if (minYLeft  > maxYLeft ) (minYLeft , maxYLeft ) = (0, 1);
            if (minYRight > maxYRight) (minYRight, maxYRight) = (0, 1);

            // The stored Y ranges are taken before FixZeroRange. PrepareYLeft and PrepareYRight
            // apply it again themselves, so they reach the same widened range when Draw rebuilds
            // labels from these values.
            data.MinX = minX; data.MaxX = maxX;
            data.MinYLeft = minYLeft; data.MaxYLeft = maxYLeft;
            data.MinYRight = minYRight; data.MaxYRight = maxYRight;

            // Вычисление шагов
            double customStepY = _mainYAxis is { IsVisible: true, ManualStep: > 0 } ? _mainYAxis.ManualStep : 0;
            double customStepYRight = _additionalYAxis is { IsVisible: true, ManualStep: > 0 } ? _additionalYAxis.ManualStep : 0;

            // 2. Скейлинг Y
            FixZeroRange(ref minYLeft, ref maxYLeft);
            FixZeroRange(ref minYRight, ref maxYRight);

            data.CustomStepYLeft = customStepY;
            data.CustomStepYRight = customStepYRight;

            // 3. Сбор точек серий
            double xRange = maxX > minX ? maxX - minX : 1;
            double yMin = 0, yRange = 1;

            List<SeriesScreenPoints> seriesList = new();
            foreach (ChartLineSource line in list)
            {
                SeriesScreenPoints series = new();
                List<Pf> pts = new();
                List<bool> breaks = new();

                bool isRight = line.YAxis == ChartLineSource.YAxisType.Right;
                // The local function below reads yMin and yRange, so they must be set for this
                // line's axis before its points are added.
                yMin   = isRight ? minYRight : minYLeft;
                yRange = isRight ? maxYRight - minYRight : maxYLeft - minYLeft;

                foreach (DoubleValueItem item in line.Items)
                {
                    // The time filter matches the trimmed minX from step 1, so every kept point
                    // falls inside 0..1 on X. Null items pass through here and are dropped inside
                    // AddNormalizedPoint.
                    if (_displayedTimeRangeSeconds == null || item is null || item.X >= maxX - _displayedTimeRangeSeconds)
                        AddNormalizedPoint(item, pts, breaks);
                }

                // Маппинг в нормализованные точки (0..1)
                series.Points = pts;
                series.Color = line.Color.ToSKColor();
                series.YAxis = line.YAxis;
                series.Breaks = breaks;

                seriesList.Add(series);
            }

            // A captured local function, so it uses minX, xRange and the current yMin and yRange
            // without passing them in.
            void AddNormalizedPoint(DoubleValueItem item, List<Pf> targetPoints, List<bool> targetBreaks)
            {
                if (item == null) return;

                // Пометка разрыва: если элемент имеет LostPackageCount != 0 или null
                bool hasPackageLost = item.LostPackageCount is not 0;

                // --- X, Y → нормализованные координаты ---
                float normX = (float)((item.X - minX) / xRange);
                // Y is flipped so 0 is the top of the plot and 1 is the bottom. Example: yMin 0,
                // yRange 100, Y 25 gives normY 0.75. DrawSplineLine and DrawSplineArea then
                // multiply it by plotHeight without flipping again.
                float normY = (float)(1.0 - (item.Y - yMin) / yRange);

                targetPoints.Add(new Pf(normX, normY));
                // Breaks runs in parallel with Points: one flag per kept point at the same index.
                targetBreaks.Add(hasPackageLost);
            }

            data.Series = seriesList;

            // 4. Сетка X
            List<float> xGridNormalized = [0f, 0.25f, 0.5f, 0.75f, 1f];

            data.XGridLines = xGridNormalized;

            // 5. Метки Х
            string xFormat = _xAxis?.LabelFormat ?? "F0";
            List<LabelInfo> xLabels = new();
            foreach (float xNorm in xGridNormalized)
            {
                // Labels are spread evenly over the range: minX 100 and maxX 160 give 100, 115,
                // 130, 145 and 160.
                double val = minX + xNorm * (maxX - minX);
                xLabels.Add(new LabelInfo(Text: val.ToString(xFormat), Value: val, Position: xNorm));
            }

            data.XLabels = xLabels;

            // 6. Сетка Y (левая + правая)
            LinkedList<LabelInfo> yLabelsLeft = new();
            LinkedList<float> yGridLeft = new();
            LinkedList<LabelInfo> yLabelsRight = new();
            LinkedList<float> yGridRight = new();

            // A hidden axis keeps empty label and grid lists, so Draw draws neither and measures a
            // label width of 0 for that side.
            if (_mainYAxis is { IsVisible: true })
                PrepareYLeft(yLabelsLeft, yGridLeft, minYLeft, maxYLeft,
                              _lastHeight, _lastTopPadding, _lastBottomPadding);

            if (_additionalYAxis is { IsVisible: true })
                PrepareYRight(yLabelsRight, yGridRight, minYRight, maxYRight,
                               _lastHeight, _lastTopPadding, _lastBottomPadding);

            data.YLabelsLeft      = yLabelsLeft;
            data.YGridLinesLeft   = yGridLeft;
            data.YLabelsRight     = yLabelsRight;
            data.YGridLinesRight  = yGridRight;
            // Each axis without its own grid colour gets translucent gray and a thickness of 1.
            data.AdditionalYAxis_GridLineColor = _additionalYAxis?.GridLineColor?.ToSKColor() ?? SKColors.Gray.WithAlpha(0x20);
            data.AdditionalYAxis_GridLineThickness = (float) (_additionalYAxis?.GridLineThickness ?? 1);
            // Заполняем новые атрибуты данных
            data.MainYAxis_GridLineColor      = _mainYAxis?.GridLineColor?.ToSKColor() ?? SKColors.Gray.WithAlpha(0x20);
            data.MainYAxis_GridLineThickness  = (float) (_mainYAxis?.GridLineThickness ?? 1);
            data.XAxis_GridLineColor          = _xAxis?.GridLineColor?.ToSKColor() ?? SKColors.Gray.WithAlpha(0x20);
            data.XAxis_GridLineThickness      = (float) (_xAxis?.GridLineThickness ?? 1);

            // Monitor locks are reentrant, so taking lock_object again on the same thread inside
            // the outer lock does not block.
            lock (lock_object)
                _data = data;
        }   // lock (lock_object)

        ReturnLinesSnapshot(list);
        // Subscribers run on the calling thread after the lock is released, with the new _data
        // already visible.
        _onPrepared?.Invoke();
    }   // PrepareChartData() ////////////////////////////

    [MethodImpl(NO.NoInlining)]
    static void ReturnLinesSnapshot(List<ChartLineSource> snapshot) => snapshot.Clear();

    [MethodImpl(NO.NoInlining)]
    static void ReturnSeries(List<SeriesScreenPoints> series)
    {
        foreach (SeriesScreenPoints s in series)
        {
            s.Points?.Clear();
            s.Breaks?.Clear();
        }
        series.Clear();
    }

    /// <summary>
    /// Фикс диапазона, если min == max. 
    /// Если min != max - нечего вернуть, диапазон валиден.
    /// </summary>
    [MethodImpl(NO.NoInlining)]
    static void FixZeroRange(ref double min, ref double max)
    {
        // A range that is already valid is returned unchanged.
        if (min != max) return;
        // A flat nonzero value is widened by 10 % of its size on each side: 50..50 becomes 45..55,
        // and -20..-20 becomes -22..-18. A flat zero becomes -1..1.
        if (min != 0) { double delta = Math.Abs(min) * 0.1; min -= delta; max += delta; }
        else    { min = -1; max = 1;       }
    }

    [MethodImpl(NO.NoInlining)]
    private void PrepareYRight(LinkedList<LabelInfo> yLabelsRight, LinkedList<float> yGridRight, double minYRight, double maxYRight, float height, float topPadding, float bottomPadding)
    {
        // Runs again here so a flat stored range gives the same grid as the series mapping.
        FixZeroRange(ref minYRight, ref maxYRight);

        double customStepYRight = _additionalYAxis is { IsVisible: true, ManualStep: > 0 } ? _additionalYAxis.ManualStep : 0;
        double fontSize = _additionalYAxis is { LabelFontSize: > 0 } ? _additionalYAxis.LabelFontSize : 10;
        float plotHeight = height - topPadding - bottomPadding;
        // The number of rows fits the plot height to the font: a height of 350 with a 10 px font
        // gives 350 / 35 = 10 rows. There are at least 2 rows, and 5 when the height is unknown (0
        // before the first draw).
        int lineCount = plotHeight > 0 ? Math.Max(2, (int) (plotHeight / (fontSize * LINE_HEIGHT_K))) : 5;
        double rawStep = (maxYRight - minYRight) / lineCount;
        // Without a manual step, the candidate in nice closest to the raw step wins: range 0..100
        // over 10 rows gives a raw step of 10, so 10 is chosen.
        double stepYRight = customStepYRight > 0 ? customStepYRight : nice.MinBy(n => Math.Abs(n - rawStep));

        LastCustomStepYRight = customStepYRight;

        string shortFormatYRight = _additionalYAxis?.LabelFormat ?? "F0"; // default "F0"

        // The format must be one of F0..F6 exactly; any other string falls back to F0.
        string shortFormatStrRight = Array.IndexOf(FixedFormats, shortFormatYRight) >= 0 ? shortFormatYRight : FixedFormats[0];

        // Заполняем метки
        int safetyLimitRight = 200;
        // Labels start at the range minimum, not at a multiple of the step: range 3..47 with step
        // 5 gives 3, 8, … 43. The 1e-9 tolerance keeps an exact last value that drifted after
        // repeated adding, and the limit stops the loop after 200 labels when the step is tiny
        // compared with the range.
        for (double value = minYRight; value <= maxYRight + 1e-9 &&  safetyLimitRight-- > 0; value += stepYRight)
        {
            double rounded = Math.Round(value, 3);
            string formatted = rounded.ToString(shortFormatStrRight);

            // Unlike series points, grid positions are not flipped: 0 is the bottom. Draw converts
            // them with 1 − position.
            float normY = (maxYRight == minYRight) ? 0f : (float)((value - minYRight) / (maxYRight - minYRight));

            var label = new LabelInfo(Text: formatted, Value: rounded, Position: normY);
            yLabelsRight.AddLast(label);
            yGridRight.AddLast(normY);
        }
    }
    
    [MethodImpl(NO.NoInlining)]
    private void PrepareYLeft(LinkedList<LabelInfo> yLabelsLeft, LinkedList<float> yGridLeft, double minYLeft, double maxYLeft, float height, float topPadding, float bottomPadding)
    {
        // Mirrors PrepareYRight for the main (left) axis, with its own manual step, font size and
        // format.
        FixZeroRange(ref minYLeft, ref maxYLeft);

        double customStepY = _mainYAxis is { IsVisible: true, ManualStep: > 0 } ? _mainYAxis.ManualStep : 0;
        double fontSize = _mainYAxis is { LabelFontSize: > 0 } ? _mainYAxis.LabelFontSize : 10;
        float plotHeight = height - topPadding - bottomPadding;
        int lineCount = plotHeight > 0 ? Math.Max(2, (int) (plotHeight / (fontSize * LINE_HEIGHT_K))) : 5;
        double rawStep = (maxYLeft - minYLeft) / lineCount;
        double stepYLeft = customStepY > 0 ? customStepY : nice.MinBy(n => Math.Abs(n - rawStep));

        LastCustomStepYLeft = customStepY;

        string shortFormatYLeft  = _mainYAxis?.LabelFormat ?? "F0"; // default "F0"

        string shortFormatStrLeft = Array.IndexOf(FixedFormats, shortFormatYLeft) >= 0 ? shortFormatYLeft : FixedFormats[0];

        // Заполняем метки
        int safetyLimit = 200;
        // The same 200-label limit and end tolerance apply as on the right axis.
        for (double value = minYLeft; value <= maxYLeft + 1e-9 && safetyLimit-- > 0; value += stepYLeft)
        {
            double rounded = Math.Round(value, 3);
            var formatted = rounded.ToString(shortFormatStrLeft);
            float normY = (maxYLeft == minYLeft) ? 0f : (float)((value - minYLeft) / (maxYLeft - minYLeft));
            var label = new LabelInfo(
                Text: formatted,
                Value: rounded,
                Position: normY);
            yLabelsLeft.AddLast(label);
            yGridLeft.AddLast(normY);
        }
    }
    

    // Основной метод
    [MethodImpl(NO.NoInlining)]
    public void Draw(
        SKPaintSurfaceEventArgs surfaceArgs, 
        double chartWidth, 
        double chartHeight)
    {
        PD data;
        lock (lock_object)
        {
            // Only the reference is read under the lock; the fields used below belong to this
            // snapshot.
            data = _data;
        }
        if (data is null)
        {
            // Prepares on demand, for example on the first draw; when the line list is empty, data
            // stays null and the method ends.
            if (_lines is not null) PrepareChartData();
            lock (lock_object)
            {
                data = _data;
            }
        }
        if (data is null) return;

        // A font size of 0 or less falls back to 10 on each axis.
        float mainYFontSize       = _mainYAxis is { LabelFontSize: > 0 } mainAxis ? (float) mainAxis.LabelFontSize : 10f;
        float additionalYFontSize = _additionalYAxis is { LabelFontSize: > 0 } additionalAxis ? (float) additionalAxis.LabelFontSize : 10f;
        float xFontSize           = _xAxis is { LabelFontSize: > 0 } xAxis ? (float) xAxis.LabelFontSize : 10f;

        float maxStrWidthLeft  = default;
        float maxStrWidthRight = default;

        skFont.Size = mainYFontSize;
        // The widest label on each side sets that side's padding. The labels measured are the ones
        // present on entry, so labels rebuilt further down are measured on the next draw.
        foreach (LabelInfo labelLeft in data.YLabelsLeft)
        {
            float labelWidth = skFont.MeasureText(labelLeft.Text);
            if (labelWidth > maxStrWidthLeft) maxStrWidthLeft = labelWidth;
        }

        skFont.Size = additionalYFontSize;
        foreach (LabelInfo labelRight in data.YLabelsRight)
        {
            float labelWidth = skFont.MeasureText(labelRight.Text);
            if (labelWidth > maxStrWidthRight) maxStrWidthRight = labelWidth;
        }

        // Padding is 8 px of margin, the widest label and a 5 px gap to the grid: a 30 px label
        // gives 43 px.
        float leftPadding   =  8f + maxStrWidthLeft  + 5f;
        float rightPadding  =  8f + maxStrWidthRight + 5f;
        // Padding для меток
        float bottomPadding = 6f + xFontSize + 2f + (float) _bottomPadding;
        float topPadding    = 10f + (float) _topPadding;

        // Changes in padding under 0.6 px are ignored so the labels are not rebuilt on every
        // frame; the right padding is not part of the check.
        bool recalcNeeded =
            surfaceArgs.Info.Width  != _lastWidth  ||
            surfaceArgs.Info.Height != _lastHeight ||
            Math.Abs(leftPadding - _lastLeftPadding)     > 0.6f ||
            Math.Abs(bottomPadding - _lastBottomPadding) > 0.6f ||
            Math.Abs(topPadding - _lastTopPadding)       > 0.6f;

        // UsedInDraw is set while the label lists are being replaced and cleared afterwards, so a
        // draw that sees it set skips the rebuild.
        if (recalcNeeded && !data.UsedInDraw)
        {
            data.UsedInDraw = true;
            _lastWidth  = surfaceArgs.Info.Width;
            _lastHeight = surfaceArgs.Info.Height;
            _lastLeftPadding   = leftPadding;
            _lastRightPadding  = rightPadding;
            _lastTopPadding    = topPadding;
            _lastBottomPadding = bottomPadding;
            // Перерассчитаем метки осей Y
            LinkedList<LabelInfo> yLabelsLeft = new LinkedList<LabelInfo>();
            LinkedList<float> yGridLeft = new LinkedList<float>();
            if (_mainYAxis is { IsVisible: true })
                PrepareYLeft(
                    yLabelsLeft, 
                    yGridLeft, data.MinYLeft, data.MaxYLeft,
                    _lastHeight,
                    topPadding,
                    bottomPadding);

            LinkedList<LabelInfo> yLabelsRight = new LinkedList<LabelInfo>();
            LinkedList<float> yGridRight = new LinkedList<float>();
            if (_additionalYAxis is { IsVisible: true })
                PrepareYRight(
                    yLabelsRight,
                    yGridRight,
                    data.MinYRight,
                    data.MaxYRight,
                    _lastHeight,
                    topPadding,
                    bottomPadding);

            data.YLabelsLeft     = yLabelsLeft;
            data.YGridLinesLeft  = yGridLeft;
            data.YLabelsRight    = yLabelsRight;
            data.YGridLinesRight = yGridRight;

            data.UsedInDraw = false;
        }

        SKCanvas canvas = surfaceArgs.Surface.Canvas;
        // Clears before the size check, so a surface too small to plot is left blank.
        canvas.Clear(SKColors.Transparent);

        float plotWidth  = surfaceArgs.Info.Width - leftPadding - rightPadding;
        float plotHeight = surfaceArgs.Info.Height - bottomPadding - topPadding - 2f /* ВАЖНО: 2f - для того, чтобы размещалась подпись вверху */;
        if (plotWidth <= 0 || plotHeight <= 0) return;

        paint.Style = SKPaintStyle.Stroke;

        // Сетка и метки левой оси Y
        paint.Color       = data.MainYAxis_GridLineColor;
        paint.StrokeWidth = data.MainYAxis_GridLineThickness;
        foreach (float yNorm in data.YGridLinesLeft)
        {
            // The grid fraction is flipped here: 0 maps to the plot bottom and 1 to the top.
            float y = topPadding + plotHeight * (1f - yNorm);
            canvas.DrawLine(leftPadding, y, leftPadding + plotWidth, y, paint);
        }
        skFont.Size     = mainYFontSize;
        fillPaint.Color = _mainYAxis?.LabelColor?.ToSKColor() ?? SKColors.Gray;
        foreach (LabelInfo label in data.YLabelsLeft)
            canvas.DrawText(label.Text, leftPadding - 5f, topPadding + plotHeight * (1f - label.Position) + skFont.Size / 3f, SKTextAlign.Right, skFont, fillPaint);

        // Сетка и метки правой оси Y
        paint.Color       = data.AdditionalYAxis_GridLineColor;
        paint.StrokeWidth = data.AdditionalYAxis_GridLineThickness;
        foreach (float yNorm in data.YGridLinesRight)
        {
            float y = topPadding + plotHeight * (1f - yNorm);
            // Right-axis grid lines span the same plot width as the left ones, in their own colour
            // and thickness.
            canvas.DrawLine(leftPadding, y, leftPadding + plotWidth, y, paint);
        }
        skFont.Size     = additionalYFontSize;
        fillPaint.Color = _additionalYAxis?.LabelColor?.ToSKColor() ?? SKColors.Gray;
        foreach (LabelInfo label in data.YLabelsRight)
            canvas.DrawText(label.Text, leftPadding + plotWidth + 5f, topPadding + plotHeight * (1f - label.Position) + skFont.Size / 3f, SKTextAlign.Left, skFont, fillPaint);

        // Сетка и метки оси X
        paint.Color       = data.XAxis_GridLineColor;
        paint.StrokeWidth = data.XAxis_GridLineThickness;
        foreach (float xNorm in data.XGridLines)
        {
            float x = leftPadding + xNorm * plotWidth;
            canvas.DrawLine(x, topPadding, x, topPadding + plotHeight, paint);
        }
        skFont.Size     = xFontSize;
        fillPaint.Color = _xAxis?.LabelColor?.ToSKColor() ?? SKColors.Gray;
        foreach (LabelInfo label in data.XLabels)
            canvas.DrawText(label.Text, leftPadding + label.Position * plotWidth, topPadding + plotHeight + 6f + xFontSize, SKTextAlign.Center, skFont, fillPaint);

        // Линии серий
        foreach (SeriesScreenPoints s in data.Series)
            DrawLine(canvas, topPadding, leftPadding, plotWidth, plotHeight, s, s.Color);

    } // Draw()

    [MethodImpl(NO.NoInlining)]
    private void DrawLine(SKCanvas canvas,
        float topPadding, float leftPadding, float plotWidth, float plotHeight, 
        SeriesScreenPoints s,
            SKColor lineColor)
    {
        // Always 0, so the filled area reaches down to the plot bottom.
        float norm1 = Math.Clamp(0f, 0f, 1f);
        if (_chartType == ChartItemTypes.Area)
            DrawAreaLine(canvas, topPadding, leftPadding, plotWidth, plotHeight, s, lineColor, norm1);
        else 
            DrawSplineLine(canvas, topPadding, leftPadding, plotWidth, plotHeight, s, lineColor);
    }

    [MethodImpl(NO.NoInlining)]
    private void DrawAreaLine(SKCanvas canvas, float topPadding, float leftPadding, float plotWidth, float plotHeight, 
                  SeriesScreenPoints s, SKColor lineColor, float baseNorm)
    {
        // Empty series are skipped; a single point is still passed on.
        if (s.Points is null || s.Points.Count == 0) return;

        DrawSplineArea(canvas, s.Points, s.Breaks, leftPadding, topPadding, plotWidth, plotHeight,
            areaColor: lineColor.WithAlpha(0x50), lineColor: lineColor, lineWidth: _chartLineWidth, baseNorm: baseNorm);
    }

    [MethodImpl(NO.NoInlining)]
    private void DrawSplineLine(SKCanvas canvas,
        float topPadding, float leftPadding, float plotWidth, float plotHeight, 
        SeriesScreenPoints s,
          SKColor lineColor)
    {
        List<Pf> points = s.Points;
        // A curve needs two points; shorter series are not drawn in line mode.
        if (points is null || points.Count < 2) return;

        outlinePaint.Style       = SKPaintStyle.Stroke;
        outlinePaint.IsAntialias = true;
        outlinePaint.Color       = lineColor;
        outlinePaint.StrokeWidth = Math.Max(1f, _chartLineWidth);

        // Clamping repeats the end points, so the first and last segments get neighbours without
        // going out of range.
        SKPoint At(int index)
        {
            Pf p = points[Math.Clamp(index, 0, points.Count - 1)];
            return new SKPoint(leftPadding + p.X * plotWidth, topPadding + p.Y * plotHeight);
        }

        using var path = new SKPath();
        bool started = false;
        for (int i = 0; i < points.Count; i++)
        {
            // A flagged point is left out, and the next point starts a new subpath, so the curve
            // shows a gap.
            if (i < s.Breaks.Count && s.Breaks[i])
            {
                started = false;
                continue;
            }

            SKPoint p2 = At(i);
            if (!started)
            {
                path.MoveTo(p2);
                started = true;
                continue;
            }

            // Converts the Catmull–Rom segment from p1 to p2 into cubic Bézier control points,
            // with each control point moved by one sixth of the neighbouring chord.
            SKPoint p0 = At(i - 2), p1 = At(i - 1), p3 = At(i + 1);
            // Catmull–Rom → кубическая кривая Безье
            var c1 = new SKPoint(p1.X + (p2.X - p0.X) / 6f, p1.Y + (p2.Y - p0.Y) / 6f);
            var c2 = new SKPoint(p2.X - (p3.X - p1.X) / 6f, p2.Y - (p3.Y - p1.Y) / 6f);
            path.CubicTo(c1, c2, p2);
        }

        canvas.DrawPath(path, outlinePaint);
    }

    [MethodImpl(NO.NoInlining)]
    private void DrawSplineArea(
        SKCanvas canvas, List<Pf> points, List<bool> breaks,
        float leftPadding, float topPadding, float plotWidth, float plotHeight,
        
        SKColor areaColor   , SKColor lineColor  , 
        float   lineWidth   , float   baseNorm)
    {
        fillPaint.Style = SKPaintStyle.Fill;
        fillPaint.Color = areaColor;

        // The area uses straight segments, not the spline used in line mode. One linePath collects
        // every run for the outline, while a fresh areaPath is started for each run.
        var areaPath = new SKPath();
        var linePath = new SKPath();
        bool areaStarted = false;
        for (uint i = 0; i < points!.Count; i++)
        {
            // Flagged points are skipped in both paths, which splits the series into runs.
            if (breaks.Count > i && breaks[(int)i]) continue;

            SKPoint pSk = new SKPoint(
                    leftPadding + points[( int ) i].X * plotWidth,
                    (float) (topPadding             + points    [( int ) i].Y * plotHeight));

            if (!areaStarted)
            {
                // Начинаем путь области с нижней границы
                areaPath.MoveTo(pSk.X, topPadding + (float) (plotHeight * (1.0 - baseNorm)));
                areaPath.LineTo(pSk.X, pSk.Y);
                linePath.MoveTo(pSk.X, pSk.Y);
                areaStarted = true;
            }
            else
            {
                areaPath.LineTo(pSk.X, pSk.Y);
                linePath.LineTo(pSk.X, pSk.Y);
            }

            // A run ends at the last point or before a flagged point. Example: breaks F, F, T, F
            // closes one area after point 1 and another at point 3, and a single-point run closes
            // to a zero-width shape.
            if (i != points.Count - 1u && (breaks.Count <= i + 1u || !breaks[(int)i + 1])) continue;

            // Завершаем область вниз до базовой линии
            areaPath.LineTo(pSk.X, topPadding + (float) (plotHeight * (1.0 - baseNorm)));
            areaPath.Close();

            // Each run is filled as soon as it closes, so runs separated by breaks do not join.
            canvas.DrawPath(areaPath, fillPaint);
            areaPath = new SKPath();
            areaStarted = false;
        }

        // The outline is skipped when the width is 0, for example when ChartLineWidth was never
        // set.
        if (lineColor != SKColors.Transparent && lineWidth > 0)
        {
            outlinePaint.Style       = SKPaintStyle.Stroke;
            outlinePaint.IsAntialias = true;
            outlinePaint.Color       = lineColor;
            outlinePaint.StrokeWidth = lineWidth;
            canvas.DrawPath(linePath, outlinePaint);
        }
    }

    [MethodImpl(NO.NoInlining)]
    void FreePreparedChartData(PD data)
    {
        // Empties the lists in place. _data still refers to this object, so Draw does not prepare
        // again on its own after this.
        foreach (SeriesScreenPoints series in data.Series)
        {
            series.Points?.Clear();
            series.Breaks?.Clear();
        }
        data.Series.Clear();
        data.XGridLines.Clear();
        data.YGridLinesLeft.Clear();
        data.YGridLinesRight.Clear();
    }

    // Безопасная очистка ключевых данных
    [MethodImpl(NO.NoInlining)]
    private void ClearPreparedData()
    {
        // After disposal the data is left as it is.
        if (_disposed) return;
        PD data = _data;

        if (data is null) return;

        // Очищаем векторы внутри объекта данных
        // вместо полного обнуления самого объекта _data
        FreePreparedChartData(data);
    }

    // Освобождение подготовленных данных
    [MethodImpl(NO.NoInlining)]
    internal void UnsubscribeAndClear()
    {
        if (_disposed) return;

        ClearPreparedData();

        // Set after clearing, so a later Dispose or UnsubscribeAndClear call does nothing.
        _disposed = true;
    }

    [MethodImpl(NO.NoInlining)]
    public void Dispose() => UnsubscribeAndClear();

    [MethodImpl(NO.NoInlining)]
    static FastLineChartDrawable() => nice =
    [
        0.001, 0.002, 0.005, 0.01, 0.02, 0.05, 0.1, 0.2, 0.25, 0.5,
        1, 2, 2.5, 5, 10, 20, 25, 50, 100, 200, 250, 500,
        1000, 2000, 2500, 5000, 10000, 20000, 25000, 50000,
        100000, 200000, 250000, 500000, 1000000
    ];

    /// <summary>
    /// One complete result of PrepareChartData. Series points hold fractions of the plot with Y
    /// flipped; grid and label positions hold fractions 0..1 with 0 at the bottom for Y.
    /// </summary>
    internal class PreparedChartData
    {
        /// <summary>
        /// Stored ranges are taken before FixZeroRange; Draw passes the Y ranges back into the
        /// label preparation.
        /// </summary>
        public double MinX, MaxX;
        public double MinYLeft, MaxYLeft;
        public double MinYRight, MaxYRight;
        /// <summary>
        /// Copy of the manual step applied to each Y axis (0 when none).
        /// </summary>
        public double CustomStepYLeft, CustomStepYRight;
        private List<SeriesScreenPoints> _series;
        private List<float> _xGridLines;
        private LinkedList<float> _yGridLinesLeft;
        private LinkedList<float> _yGridLinesRight;
        private bool _usedInDraw;
        private SKColor _xAxisGridLineColor;
        private SKColor _mainYAxisGridLineColor;
        private SKColor _additionalYAxisGridLineColor;
        private float _xAxisGridLineThickness;
        private float _mainYAxisGridLineThickness;
        private float _additionalYAxisGridLineThickness;

        public List<SeriesScreenPoints> Series     { get => _series; [MethodImpl(NO.NoInlining)] set { _series                = value; } }
        public List<float>              XGridLines { get => _xGridLines; [MethodImpl(NO.NoInlining)] set { _xGridLines        = value; } }
        public List<LabelInfo>          XLabels           { get; set; }
        public LinkedList<LabelInfo>    YLabelsLeft       { get; set; }
        public LinkedList<LabelInfo>    YLabelsRight      { get; set; }
        public LinkedList<float>           YGridLinesLeft   { get => _yGridLinesLeft; [MethodImpl(NO.NoInlining)] set { _yGridLinesLeft   = value; } }
        public LinkedList<float>           YGridLinesRight  { get => _yGridLinesRight; [MethodImpl(NO.NoInlining)] set { _yGridLinesRight = value; } }
        public bool                      UsedInDraw            { get => _usedInDraw; [MethodImpl(NO.NoInlining)] internal set { _usedInDraw = value; } }
        public SKColor XAxis_GridLineColor         { get => _xAxisGridLineColor; [MethodImpl(NO.NoInlining)] set => _xAxisGridLineColor = value; }
        public SKColor MainYAxis_GridLineColor    { get => _mainYAxisGridLineColor; [MethodImpl(NO.NoInlining)] internal set => _mainYAxisGridLineColor = value; }
        public SKColor AdditionalYAxis_GridLineColor         { get => _additionalYAxisGridLineColor; [MethodImpl(NO.NoInlining)] internal set => _additionalYAxisGridLineColor = value; }
        public float                   XAxis_GridLineThickness   { get => _xAxisGridLineThickness; [MethodImpl(NO.NoInlining)] internal set => _xAxisGridLineThickness = value; }
        public float                   MainYAxis_GridLineThickness { get => _mainYAxisGridLineThickness; [MethodImpl(NO.NoInlining)] internal set => _mainYAxisGridLineThickness = value; }
        public float                   AdditionalYAxis_GridLineThickness { get => _additionalYAxisGridLineThickness; [MethodImpl(NO.NoInlining)] internal set => _additionalYAxisGridLineThickness = value; }
    }

    internal partial class SeriesScreenPoints
    {
        /// <summary>
        /// Selects which Y range the series was normalised against.
        /// </summary>
        public ChartLineSource.YAxisType YAxis;
        /// <summary>
        /// One flag per point in Points at the same index; true splits the drawn line or area at
        /// that point.
        /// </summary>
        public List<bool> Breaks;
    }
}
