// Stand-in for Syncfusion.Maui.Toolkit: the chart axes. An axis holds its zoom state
// (ZoomFactor: the visible share of the range, 1 = all; ZoomPosition: where the visible part
// starts, 0..1) and declares LabelCreated; with nothing drawn, no label is created.
namespace Syncfusion.Maui.Toolkit.Charts;

public abstract class ChartAxis : Element
{
    public static readonly BindableProperty ZoomFactorProperty =
        BindableProperty.Create(nameof(ZoomFactor), typeof(double), typeof(ChartAxis), 1d);

    public static readonly BindableProperty ZoomPositionProperty =
        BindableProperty.Create(nameof(ZoomPosition), typeof(double), typeof(ChartAxis), 0d);

    public double ZoomFactor
    {
        get => (double)GetValue(ZoomFactorProperty);
        set => SetValue(ZoomFactorProperty, value);
    }

    public double ZoomPosition
    {
        get => (double)GetValue(ZoomPositionProperty);
        set => SetValue(ZoomPositionProperty, value);
    }

    public event EventHandler<ChartAxisLabelEventArgs> LabelCreated;
}

public class NumericalAxis : ChartAxis
{
    public static readonly BindableProperty MinimumProperty =
        BindableProperty.Create(nameof(Minimum), typeof(double?), typeof(NumericalAxis), null);

    public static readonly BindableProperty MaximumProperty =
        BindableProperty.Create(nameof(Maximum), typeof(double?), typeof(NumericalAxis), null);

    public double? Minimum
    {
        get => (double?)GetValue(MinimumProperty);
        set => SetValue(MinimumProperty, value);
    }

    public double? Maximum
    {
        get => (double?)GetValue(MaximumProperty);
        set => SetValue(MaximumProperty, value);
    }
}

public class CategoryAxis : ChartAxis
{
}

public class DateTimeAxis : ChartAxis
{
    public static readonly BindableProperty MinimumProperty =
        BindableProperty.Create(nameof(Minimum), typeof(DateTime?), typeof(DateTimeAxis), null);

    public static readonly BindableProperty MaximumProperty =
        BindableProperty.Create(nameof(Maximum), typeof(DateTime?), typeof(DateTimeAxis), null);

    public DateTime? Minimum
    {
        get => (DateTime?)GetValue(MinimumProperty);
        set => SetValue(MinimumProperty, value);
    }

    public DateTime? Maximum
    {
        get => (DateTime?)GetValue(MaximumProperty);
        set => SetValue(MaximumProperty, value);
    }
}
