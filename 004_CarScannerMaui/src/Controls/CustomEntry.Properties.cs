namespace CarScannerMaui.Controls;

/// <summary>The read-only bindable properties behind CustomEntry's iOS border setters.</summary>
public partial class CustomEntry
{
	/// <summary>
	/// Read-only: only code holding the key can set these. The border style defaults to RoundedRect
	/// and the colour to null.
	/// </summary>
	static readonly BindablePropertyKey IOS_BorderStylePropertyKey =
		BindableProperty.CreateReadOnly(nameof(IOS_BorderStyle), typeof(EntryBorderStyle), typeof(CustomEntry), EntryBorderStyle.RoundedRect);

	public static readonly BindableProperty IOS_BorderStyleProperty = IOS_BorderStylePropertyKey.BindableProperty;

	static readonly BindablePropertyKey IOS_BorderColorPropertyKey =
		BindableProperty.CreateReadOnly(nameof(IOS_BorderColor), typeof(Color), typeof(CustomEntry), null);

	public static readonly BindableProperty IOS_BorderColorProperty = IOS_BorderColorPropertyKey.BindableProperty;
}
