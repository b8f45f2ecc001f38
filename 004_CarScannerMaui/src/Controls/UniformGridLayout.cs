/*
 * A layout whose Columns, spacings and AlignTop flag are kept in bindable properties. It lays out
 * its children again when any of those change or when its size changes. It also invalidates the
 * layout when a child's Margin, WidthRequest or HeightRequest changes. Each child gets a
 * PropertyChanged handler when it is added, and the handler is removed when the child leaves, so
 * removed views stop triggering layout.
 */
using System.Collections.Concurrent;
using Microsoft.Maui.Layouts;

namespace CarScannerMaui.Controls;

public partial class UniformGridLayout : Layout
{
    public int Columns
    {
        set => SetValue(ColumnsProperty, value);
    }

    public double HorizontalSpacing
    {
        set => SetValue(HorizontalSpacingProperty, value);
    }

    public double VerticalSpacing
    {
        set => SetValue(VerticalSpacingProperty, value);
    }

    public bool AlignTop
    {
        set => SetValue(AlignTopProperty, value);
    }

    private static void OnLayoutPropertyChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // The "as" cast can still give null despite the "!", which is why the check below tests
        // for null.
        UniformGridLayout layout = (bindable as UniformGridLayout)!;

        // Check validity
        if (layout == null || layout.LayoutManager == null)
            return;

        // Layout the children
        layout.UpdateChildrenLayout();
    }

    public UniformGridLayout()
    {
        this.SizeChanged += UniformGridLayout_SizeChanged;
    }

    private void UniformGridLayout_SizeChanged(object? sender, EventArgs e)
    {
        UpdateChildrenLayout();
    }

    protected override void OnChildAdded(Element child)
    {
        base.OnChildAdded(child);
        if (child is View view)
        {
            view.PropertyChanged += OnChildPropertyChanged;
        }
    }

    protected override void OnChildRemoved(Element child, int oldLogicalIndex)
    {
        base.OnChildRemoved(child, oldLogicalIndex);
        if (child is View view)
        {
            view.PropertyChanged -= OnChildPropertyChanged;
        }
    }

    private void OnChildPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Other child properties, such as text or colour, don't change the grid and are ignored.
        if (e.PropertyName is nameof(View.Margin) or nameof(View.WidthRequest) or nameof(View.HeightRequest))
        {
            InvalidateLayout();
        }
    }
}
