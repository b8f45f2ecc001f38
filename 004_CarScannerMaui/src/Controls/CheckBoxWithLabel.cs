/*
 * Builds a tappable row with a 28×28 CheckBox and a wrapping Label inside a two-column Grid. Text
 * comes from either LabelText or FormattedText. IsChecked is a bindable property: tapping anywhere
 * on the grid flips it, and the inner CheckBox writes its own changes back to it.
 * OnIsCheckedChanged pushes the value down to the CheckBox again. Colour, alignment and font
 * changes reach the children through a PropertyChanged handler that copies the current bindable
 * values across.
 */
using CommunityToolkit.Maui.Converters;

#pragma warning disable MVVMTK0034

namespace CarScannerMaui.Controls;

/// <summary>
/// https://github.com/CommunityToolkit/Maui/issues/1361
/// https://github.com/CommunityToolkit/Maui/issues/1367
/// </summary>
public partial class CheckBoxWithLabel : ContentView
{
	public bool IsChecked { set => SetValue(IsCheckedProperty, value); }
	public Color CheckboxColor { set => SetValue(CheckboxColorProperty, value); }
	public LayoutOptions CheckboxVerticalAlignment { set => SetValue(CheckboxVerticalAlignmentProperty, value); }

	public string LabelText { set => SetValue(TextObjectBindableProperty, value); }

	// 2-й способ для сложных надписей
	public FormattedString FormattedText { set => SetValue(FormattedTextObjectBindableProperty, value); }

	public Color LabelTextColor { set => SetValue(TextColorProperty, value); }
	public double LabelFontSize { set => SetValue(FontSizeProperty, value); }
	public FontAttributes LabelFontAttributes { set => SetValue(FontAttributesProperty, value); }

	public CheckBoxWithLabel()
	{
		// This handler is what carries setter values to the child controls after construction.
		PropertyChanged += CheckBoxWithLabel_PropertyChanged;

		var tgr = new TapGestureRecognizer
		{ NumberOfTapsRequired = 1 };
		tgr.Tapped += ContentGrid_Tapped;

		// Values read here are the bindable defaults, since no setter has run yet. The colour
		// starts fixed and is replaced when CheckboxColor changes.
		checkbox = new()
		{
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = (LayoutOptions)GetValue(CheckboxVerticalAlignmentProperty),
            WidthRequest = 28,
            HeightRequest = 28,
            Color = Color.FromArgb("#4DA9F6"),
			ZIndex = 0
        };
		checkbox.CheckedChanged += Checkbox_CheckedChanged;

		label = new()
		{
			TextColor = (Color)GetValue(TextColorProperty),
			FontSize = (double)GetValue(FontSizeProperty),
            FontAttributes = (FontAttributes)GetValue(FontAttributesProperty),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Start,
            MaxLines = 99,
			Margin = new Thickness(14 + 2, 0, 0, 0)
        };

		var content = new Grid
		{
			Padding = new Thickness(8),
			ColumnSpacing = 0,
			RowSpacing = 0,
			ColumnDefinitions = new ColumnDefinitionCollection()
			{
				new() { Width = GridLength.Auto },
				new() { Width = GridLength.Auto },
			},
			RowDefinitions = new RowDefinitionCollection()
			{
				new() { Height = GridLength.Auto },
			},
			GestureRecognizers =
			{
				tgr
			}
		};
		content.Add(checkbox, 0, 0);
		content.Add(label, 1, 0);

		Padding = new Thickness(0);
		// Keeps the row at least 44 units tall, whatever the size of the text.
		MinimumHeightRequest = 44;
		MaximumHeightRequest = double.PositiveInfinity;
		HorizontalOptions = LayoutOptions.Fill;
		VerticalOptions = LayoutOptions.Center;
		Content = content;
	}

    void CheckBoxWithLabel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
        if (e.PropertyName == CheckboxColorProperty.PropertyName
            || e.PropertyName == CheckboxVerticalAlignmentProperty.PropertyName)
        {
            UpdateCheckboxProperties();
        }
        else if (e.PropertyName == TextObjectBindableProperty.PropertyName
            || e.PropertyName == FormattedTextObjectBindableProperty.PropertyName
            || e.PropertyName == TextColorProperty.PropertyName
            || e.PropertyName == FontSizeProperty.PropertyName
            || e.PropertyName == FontAttributesProperty.PropertyName)
        {
            // Any text or font change copies all five label values together, then forces a new
            // measure and arrange.
            UpdateLabelProperties();
        }
    }

    static void OnIsCheckedChanged(BindableObject bindable, object oldValue, object newValue)
	{
		var self = (bindable as CheckBoxWithLabel)!;
        // Writing the checkbox raises CheckedChanged, which sets IsChecked to the same value, so
        // the round trip ends there.
        self.checkbox.IsChecked = (bool)newValue;
    }

	void UpdateCheckboxProperties()
	{
        checkbox.VerticalOptions = (LayoutOptions)GetValue(CheckboxVerticalAlignmentProperty);
        checkbox.Color = (Color)GetValue(CheckboxColorProperty);
    }

	void UpdateLabelProperties()
	{
		label.TextColor = (Color)GetValue(TextColorProperty);
        label.FontSize = (double)GetValue(FontSizeProperty);
        label.FontAttributes = (FontAttributes)GetValue(FontAttributesProperty);

        // Both Text and FormattedText are assigned on every update, so whichever was set last
        // keeps priority as the Label defines it.
        label.Text = (string)GetValue(TextObjectBindableProperty);
        label.FormattedText = (FormattedString)GetValue(FormattedTextObjectBindableProperty);

        label.InvalidateMeasure();
        label.InvalidateArrange();
    }

    void ContentGrid_Tapped(object? sender, TappedEventArgs e)
    {
        // A tap inverts the stored value, and OnIsCheckedChanged then updates the inner checkbox.
        IsChecked = !(bool)GetValue(IsCheckedProperty);
    }

    void Checkbox_CheckedChanged(object? sender, CheckedChangedEventArgs e)
    {
        IsChecked = e.Value;
    }
}
