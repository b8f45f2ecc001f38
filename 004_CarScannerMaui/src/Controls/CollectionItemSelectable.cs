/*
 * Draws a 28×28 bordered selection box for collection items, holding a CheckBox bound to
 * IsSelected. Tapping toggles IsSelected only while IsSelectionMode is on. When selection mode is
 * off, any check made directly on the box is undone. The checkbox colour and vertical alignment
 * are read from their bindable values at construction.
 */
#pragma warning disable MVVMTK0034

namespace CarScannerMaui.Controls;

public partial class CollectionItemSelectable : Border
{
	public CollectionItemSelectable()
	{
		ZIndex = 1;
		WidthRequest = 28;
		HeightRequest = 28;
		VerticalOptions = (LayoutOptions)GetValue(CheckboxVerticalAlignmentProperty);
		Stroke = new SolidColorBrush(Color.FromRgba(128, 175, 182, 190));

		var checkboxColor = (Color)GetValue(CheckboxColorProperty);
		var checkbox = new CheckBox
		{
			Color = checkboxColor,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
		};
		// The binding uses this control as its source, so the checkbox follows IsSelected without
		// a BindingContext.
		checkbox.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(IsSelected), source: this));
		checkbox.CheckedChanged += Checkbox_CheckedChanged;

		var tapGestureRecognizer = new TapGestureRecognizer();
		tapGestureRecognizer.Tapped += Checkbox_Tapped;

		Content = new HorizontalStackLayout
		{
			Spacing = 0,
			Padding = 0,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
			Children =
			{
				checkbox,
			},
			GestureRecognizers =
			{
				tapGestureRecognizer
			}
		};
	}

	public View ContentView { set => SetValue(ContentProperty, value); }

	static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
	{ }

	void Checkbox_Tapped(object? sender, TappedEventArgs e)
	{
		if ((bool)GetValue(IsSelectionModeProperty) == false)
			return;

        IsSelected = !(bool)GetValue(IsSelectedProperty);
	}

    void Checkbox_CheckedChanged(object? sender, CheckedChangedEventArgs e)
	{
        // Outside selection mode, a direct check is reverted at once, so the box stays clear.
        if ((bool)GetValue(IsSelectionModeProperty) == false && sender is CheckBox checkBox)
            checkBox.IsChecked = false;
    }

    public bool IsSelected { set => SetValue(IsSelectedProperty, value); }
	public bool IsSelectionMode { set => SetValue(IsSelectionModeProperty, value); }

	public Color CheckboxColor { set => SetValue(CheckboxColorProperty, value); }
    public LayoutOptions CheckboxVerticalAlignment { set => SetValue(CheckboxVerticalAlignmentProperty, value); }
}
