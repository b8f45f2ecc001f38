/*
 * Entry with set-only iOS border style and colour values, stored through their property keys.
 */
#pragma warning disable CA1416

namespace CarScannerMaui.Controls;

public partial class CustomEntry : Entry
{
	public CustomEntry()
		: base()
	{ }

	public EntryBorderStyle IOS_BorderStyle { set => SetValue(IOS_BorderStylePropertyKey, value); }

	public Color IOS_BorderColor { set => SetValue(IOS_BorderColorPropertyKey, value); }
}
