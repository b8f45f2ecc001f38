/*
 * Makes a settings row act as one option of a radio group and draws a checkmark while IsSelected
 * is true. When GroupValue is set, selection follows whether GroupValue equals this row's Value. A
 * tap writes Value into GroupValue, and rows bound TwoWay to the same source pick up the change.
 * Without GroupValue, a tap can only set IsSelected to true. SelectionDrawable reads the owner's
 * properties at draw time, so each state change needs an invalidate.
 */
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Controls;

public class SettingsRadioItem : SettingsItemBase
{
    /// <summary>
    /// Draws the mark inside InnerBoxView, and draws nothing while the owner is not selected.
    /// </summary>
    private sealed class SelectionDrawable : IDrawable
    {
        private readonly SettingsRadioItem _owner;

        public SelectionDrawable(SettingsRadioItem owner)
        {
            _owner = owner;
        }

        public void Draw(ICanvas canvas, RectF dirtyRect)
        {
            if (!(bool)_owner.GetValue(IsSelectedProperty))
            {
                return;
            }

            var color = (Color)_owner.GetValue(CheckmarkColorProperty) ?? Color.FromRgb(36, 41, 46);
            var checkmarkWidth = (double)_owner.GetValue(CheckmarkWidthProperty);
            // A width of zero or less falls back to 3.
            var strokeWidth = (float)(checkmarkWidth <= 0 ? 3d : checkmarkWidth);

            // The points are offsets from the center, scaled by the shorter side. For a 40 by 40
            // rect they are (12.8, 20.4), (19.2, 26.4) and (29.6, 15.2), which makes a short
            // down-stroke followed by a longer up-stroke.
            var size = Math.Min(dirtyRect.Width, dirtyRect.Height);
            var centerX = dirtyRect.Width / 2f;
            var centerY = dirtyRect.Height / 2f;

            var first = new PointF(centerX - size * 0.18f, centerY + size * 0.01f);
            var middle = new PointF(centerX - size * 0.02f, centerY + size * 0.16f);
            var last = new PointF(centerX + size * 0.24f, centerY - size * 0.12f);

            canvas.StrokeColor = color;
            canvas.StrokeSize = strokeWidth;
            canvas.StrokeLineCap = LineCap.Round;
            canvas.StrokeLineJoin = LineJoin.Round;

            canvas.DrawLine(first, middle);
            canvas.DrawLine(middle, last);
        }
    }

    public SettingsRadioItem()
    {
        ApplySelectionAppearance();
    }

    #region 属性定义

    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(
            nameof(Value),
            typeof(object),
            typeof(SettingsRadioItem),
            null,
            BindingMode.TwoWay,
            propertyChanged: OnValueChanged);

    public static readonly BindableProperty GroupValueProperty =
        BindableProperty.Create(
            nameof(GroupValue),
            typeof(object),
            typeof(SettingsRadioItem),
            null,
            BindingMode.TwoWay,
            propertyChanged: OnGroupValueChanged);

    public static readonly BindableProperty IsSelectedProperty =
        BindableProperty.Create(
            nameof(IsSelected),
            typeof(bool),
            typeof(SettingsRadioItem),
            false,
            BindingMode.TwoWay,
            propertyChanged: OnIsSelectedChanged);

    public static readonly BindableProperty CheckmarkColorProperty =
        BindableProperty.Create(
            nameof(CheckmarkColor),
            typeof(Color),
            typeof(SettingsRadioItem),
            Color.FromArgb("#24292E"),
            propertyChanged: OnCheckmarkAppearanceChanged);

    public static readonly BindableProperty CheckmarkWidthProperty =
        BindableProperty.Create(
            nameof(CheckmarkWidth),
            typeof(double),
            typeof(SettingsRadioItem),
            2d,
            propertyChanged: OnCheckmarkAppearanceChanged);

    #endregion

    #region 方法定义

    public object? Value { set => SetValue(ValueProperty, value); }

    public object? GroupValue { set => SetValue(GroupValueProperty, value); }

    public bool IsSelected { set => SetValue(IsSelectedProperty, value); }

    public Color CheckmarkColor { set => SetValue(CheckmarkColorProperty, value); }

    public double CheckmarkWidth { set => SetValue(CheckmarkWidthProperty, value); }

    #endregion

    #region 事件回调

    /// <summary>
    /// In a group, tapping an already selected row writes the same value again. Outside a group,
    /// tapping never clears the selection.
    /// </summary>
    protected override void OnTapped()
    {
        base.OnTapped();
        if (GetValue(GroupValueProperty) is not null)
        {
            GroupValue = GetValue(ValueProperty);
        }
        else if (!(bool)GetValue(IsSelectedProperty))
        {
            IsSelected = true;
        }
    }

    /// <summary>
    /// Bindings can deliver Value and GroupValue when the context changes, so selection is
    /// recomputed here.
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        UpdateIsSelectedFromGroup();
    }

    #endregion

    #region 私有方法

    private static void OnValueChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsRadioItem item)
        {
            return;
        }

        item.UpdateIsSelectedFromGroup();
    }

    private static void OnGroupValueChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsRadioItem item)
        {
            return;
        }

        item.UpdateIsSelectedFromGroup();
    }

    private static void OnIsSelectedChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsRadioItem item)
        {
            return;
        }

        item.UpdateVisualState();
    }

    private static void OnCheckmarkAppearanceChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsRadioItem item)
        {
            return;
        }

        item.ApplySelectionAppearance();
    }

    /// <summary>
    /// Without GroupValue, IsSelected is left as set directly. Otherwise selection is true only if
    /// GroupValue.Equals(Value), so boxed 2 and 2L do not match, and a null Value is never
    /// selected.
    /// </summary>
    private void UpdateIsSelectedFromGroup()
    {
        if (GetValue(GroupValueProperty) is null)
        {
            return;
        }

        var groupValue = GetValue(GroupValueProperty);
        var currentValue = GetValue(ValueProperty);
        var isSelected = false;

        if (groupValue is not null && currentValue is null)
        {
            isSelected = false;
        }
        else if (groupValue is not null && groupValue.Equals(currentValue))
        {
            isSelected = true;
        }

        if ((bool)GetValue(IsSelectedProperty) != isSelected)
        {
            IsSelected = isSelected;
        }
    }

    private void ApplySelectionAppearance()
    {
        if (InnerBoxView is null || InnerImage is null)
        {
            return;
        }

        // Each appearance change installs a new drawable and clears the image, so only the drawn
        // mark shows.
        InnerBoxView.Drawable = new SelectionDrawable(this);
        InnerImage.Source = null;
        UpdateVisualState();
    }

    private void UpdateVisualState()
    {
        // The mark's box (hidden in the row's XAML) shows on the selected row.
        InnerBoxView?.IsVisible = (bool)GetValue(IsSelectedProperty);
        // Invalidate forces a redraw, since the drawable reads IsSelected only inside Draw.
        InnerBoxView?.Invalidate();
    }


    #endregion
}
