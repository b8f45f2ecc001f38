// Stand-in for Syncfusion.Maui.Toolkit: SfCartesianChart, a chart with X and Y axes. It draws
// nothing; it holds its axes, series, legend and zoom-pan behaviour, passes its BindingContext on
// to them, and declares the zoom events.
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Syncfusion.Maui.Toolkit.Charts;

[ContentProperty(nameof(Series))]
public class SfCartesianChart : View
{
    public static readonly BindableProperty LegendProperty =
        BindableProperty.Create(nameof(Legend), typeof(ChartLegend), typeof(SfCartesianChart), null,
            propertyChanged: (b, o, n) => ((SfCartesianChart)b).ReplacePart((Element)o, (Element)n));

    public static readonly BindableProperty ZoomPanBehaviorProperty =
        BindableProperty.Create(nameof(ZoomPanBehavior), typeof(ChartZoomPanBehavior), typeof(SfCartesianChart), null,
            propertyChanged: (b, o, n) => ((SfCartesianChart)b).ReplacePart((Element)o, (Element)n));

    public SfCartesianChart()
    {
        XAxes.CollectionChanged += Parts_CollectionChanged;
        YAxes.CollectionChanged += Parts_CollectionChanged;
        Series.CollectionChanged += Parts_CollectionChanged;
    }

    public ObservableCollection<ChartAxis> XAxes { get; } = new();

    public ObservableCollection<ChartAxis> YAxes { get; } = new();

    public ObservableCollection<CartesianSeries> Series { get; } = new();

    public ChartLegend Legend
    {
        get => (ChartLegend)GetValue(LegendProperty);
        set => SetValue(LegendProperty, value);
    }

    public ChartZoomPanBehavior ZoomPanBehavior
    {
        get => (ChartZoomPanBehavior)GetValue(ZoomPanBehaviorProperty);
        set => SetValue(ZoomPanBehaviorProperty, value);
    }

    /// <summary>
    /// These zoom events are declared but never raised in this stub; the library's chart raises
    /// them as the user zooms or pans.
    /// </summary>
    public event EventHandler<ChartZoomStartEventArgs> ZoomStart;

    public event EventHandler<ChartZoomDeltaEventArgs> ZoomDelta;

    public event EventHandler<ChartZoomEventArgs> ZoomEnd;

    public event EventHandler<ChartResetZoomEventArgs> ResetZoom;

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        foreach (var part in Parts())
            SetInheritedBindingContext(part, BindingContext);
    }

    IEnumerable<Element> Parts()
    {
        foreach (var axis in XAxes)
            yield return axis;
        foreach (var axis in YAxes)
            yield return axis;
        foreach (var series in Series)
            yield return series;
        if (Legend != null)
            yield return Legend;
        if (ZoomPanBehavior != null)
            yield return ZoomPanBehavior;
    }

    void Parts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.OldItems != null)
            foreach (Element part in e.OldItems)
                ReplacePart(part, null);
        if (e.NewItems != null)
            foreach (Element part in e.NewItems)
                ReplacePart(null, part);
    }

    void ReplacePart(Element oldPart, Element newPart)
    {
        if (oldPart != null)
            RemoveLogicalChild(oldPart);
        if (newPart != null)
        {
            AddLogicalChild(newPart);
            SetInheritedBindingContext(newPart, BindingContext);
        }
    }
}
