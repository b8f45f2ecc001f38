using Microsoft.Maui.Layouts;

namespace CarScannerMaui.Controls;

/// <summary>The uniform grid's bindable properties and its layout manager.</summary>
public partial class UniformGridLayout
{
    /// <summary>
    /// A change to any of these four only invalidates measure. Measure then reads all four again.
    /// </summary>
    public static readonly BindableProperty ColumnsProperty =
        BindableProperty.Create(nameof(Columns), typeof(int), typeof(UniformGridLayout), 2, propertyChanged: OnLayoutPropertyChanged);

    public static readonly BindableProperty HorizontalSpacingProperty =
        BindableProperty.Create(nameof(HorizontalSpacing), typeof(double), typeof(UniformGridLayout), 0d, propertyChanged: OnLayoutPropertyChanged);

    public static readonly BindableProperty VerticalSpacingProperty =
        BindableProperty.Create(nameof(VerticalSpacing), typeof(double), typeof(UniformGridLayout), 0d, propertyChanged: OnLayoutPropertyChanged);

    public static readonly BindableProperty AlignTopProperty =
        BindableProperty.Create(nameof(AlignTop), typeof(bool), typeof(UniformGridLayout), false, propertyChanged: OnLayoutPropertyChanged);

    /// <summary>
    /// Columns of 0 or below count as 1, so the divisions by ColumnCount never divide by zero.
    /// </summary>
    internal int ColumnCount => Math.Max(1, (int)GetValue(ColumnsProperty));
    internal double HorizontalGap => (double)GetValue(HorizontalSpacingProperty);
    internal double VerticalGap => (double)GetValue(VerticalSpacingProperty);
    internal bool TopAligned => (bool)GetValue(AlignTopProperty);

    /// <summary>The manager made for this layout; null until the layout first asks for one.</summary>
    private UniformGridLayoutManager? LayoutManager { get; set; }

    /// <summary>
    /// The layout keeps the manager it hands out, so it can reach it later.
    /// </summary>
    protected override ILayoutManager CreateLayoutManager() => LayoutManager = new UniformGridLayoutManager(this);

    private void UpdateChildrenLayout() => InvalidateMeasure();

    private void InvalidateLayout() => InvalidateMeasure();
}

/// <summary>Lays the children out in equal cells, Columns per row, row after row.</summary>
public partial class UniformGridLayoutManager
{
    private readonly UniformGridLayout _layout;

    private Size _cell;

    public Size Measure(double widthConstraint, double heightConstraint)
    {
        // Collapsed children take no cell. Children that are only Hidden still hold their place.
        var children = _layout.Where(child => child.Visibility != Visibility.Collapsed).ToList();
        int columns = _layout.ColumnCount;
        // This is a ceiling division, so 5 children in 2 columns give 3 rows, and no children give
        // 0 rows.
        int rows = (children.Count + columns - 1) / columns;
        // Example: width 300, padding 10 + 10, 2 columns and a gap of 10 give (300 - 20 - 10) / 2
        // = 135 per cell.
        double cellWidth = double.IsInfinity(widthConstraint) ? double.PositiveInfinity
            : Math.Max(0, (widthConstraint - _layout.Padding.HorizontalThickness - (columns - 1) * _layout.HorizontalGap) / columns);
        double measuredWidth = 0, cellHeight = 0;
        foreach (var child in children)
        {
            // Each child is measured with unbounded height, and the tallest child sets the height
            // of every row.
            var size = child.Measure(cellWidth, double.PositiveInfinity);
            measuredWidth = Math.Max(measuredWidth, size.Width);
            cellHeight = Math.Max(cellHeight, size.Height);
        }
        // With a finite width, every cell takes its full share, not just the widest child's width.
        if (!double.IsInfinity(cellWidth))
            measuredWidth = cellWidth;
        // ArrangeChildren reads _cell, so its heights are only right after Measure has run.
        _cell = new Size(measuredWidth, cellHeight);
        double width = columns * measuredWidth + (columns - 1) * _layout.HorizontalGap + _layout.Padding.HorizontalThickness;
        // The Max(0, ...) keeps an empty grid from getting a negative gap.
        double height = rows * cellHeight + Math.Max(0, rows - 1) * _layout.VerticalGap + _layout.Padding.VerticalThickness;
        return new Size(width, height);
    }

    public Size ArrangeChildren(Rect bounds)
    {
        var children = _layout.Where(child => child.Visibility != Visibility.Collapsed).ToList();
        int columns = _layout.ColumnCount;
        // The count is kept at least 1, so dividing the spare height below never divides by zero.
        int rows = Math.Max(1, (children.Count + columns - 1) / columns);
        double cellWidth = Math.Max(0, (bounds.Width - _layout.Padding.HorizontalThickness - (columns - 1) * _layout.HorizontalGap) / columns);
        // With TopAligned, rows keep their measured height. Otherwise they stretch to share the
        // bounds but never shrink below it: bounds 400, no padding or gaps, 2 rows, measured 50
        // gives 200.
        double cellHeight = _layout.TopAligned
            ? _cell.Height
            : Math.Max(_cell.Height, (bounds.Height - _layout.Padding.VerticalThickness - (rows - 1) * _layout.VerticalGap) / rows);
        for (int i = 0; i < children.Count; i++)
        {
            int row = i / columns, column = i % columns;
            double x = bounds.X + _layout.Padding.Left + column * (cellWidth + _layout.HorizontalGap);
            double y = bounds.Y + _layout.Padding.Top + row * (cellHeight + _layout.VerticalGap);
            children[i].Arrange(new Rect(x, y, cellWidth, cellHeight));
        }
        return bounds.Size;
    }
}
