namespace CarScannerMaui.Controls;

/// <summary>The selection box's bindable properties.</summary>
public partial class CollectionItemSelectable
{
    /// <summary>
    /// IsSelected is two-way, so a selection reaches the bound item. IsSelectionMode defaults to
    /// off.
    /// </summary>
    public static readonly BindableProperty IsSelectedProperty =
        BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(CollectionItemSelectable), false, BindingMode.TwoWay);

    public static readonly BindableProperty IsSelectionModeProperty =
        BindableProperty.Create(nameof(IsSelectionMode), typeof(bool), typeof(CollectionItemSelectable), false);

    public static readonly BindableProperty CheckboxColorProperty =
        BindableProperty.Create(nameof(CheckboxColor), typeof(Color), typeof(CollectionItemSelectable), Color.FromArgb("#4DA9F6"));

    public static readonly BindableProperty CheckboxVerticalAlignmentProperty =
        BindableProperty.Create(nameof(CheckboxVerticalAlignment), typeof(LayoutOptions), typeof(CollectionItemSelectable), LayoutOptions.Center);
}
