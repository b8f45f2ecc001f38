namespace CarScannerMaui.Controls;

/// <summary>The page sides that get the window's safe-area insets added to their padding.</summary>
[Flags]
public enum AutoSafeAreaSides
{
	None = 0,
	Left = 1,
	Top = 2,
	Right = 4,
	Bottom = 8,
	All = Left | Top | Right | Bottom,
}

/// <summary>No insets (the same value as Zero), as the safe-area checks compare with it.</summary>
public readonly partial record struct SafeAreaOverlap
{
	public static SafeAreaOverlap Empty => new();
}

/// <summary>
/// The window insets a content page sits under on Android. The insets come from the platform
/// window; a window that reports none (as the headless host's) gives Empty.
/// </summary>
public static class AndroidSafeAreaService
{
	/// <summary>Set by the Android head when the window reports its insets.</summary>
	public static SafeAreaOverlap CurrentInsets { get; set; } = SafeAreaOverlap.Empty;

	public static SafeAreaOverlap GetContentPageSafeArea(ContentPage page) => CurrentInsets;
}

/// <summary>The bindable properties and check state behind AutoAdjustableContentPage.</summary>
public partial class AutoAdjustableContentPage
{
	public static readonly BindableProperty AutoSafeAreaEnabledProperty = BindableProperty.Create(
		nameof(AutoSafeAreaEnabled), typeof(bool), typeof(AutoAdjustableContentPage), false,
		propertyChanged: (b, o, n) => OnAutoSafeAreaPropertyChanged(b, o, nameof(AutoSafeAreaEnabled)));

	public static readonly BindableProperty AutoSafeAreaSidesProperty = BindableProperty.Create(
		nameof(AutoSafeAreaSides), typeof(AutoSafeAreaSides), typeof(AutoAdjustableContentPage), AutoSafeAreaSides.All,
		propertyChanged: (b, o, n) => OnAutoSafeAreaPropertyChanged(b, o, nameof(AutoSafeAreaSides)));

	public static readonly BindableProperty BaseContentPaddingProperty = BindableProperty.Create(
		nameof(BaseContentPadding), typeof(Thickness), typeof(AutoAdjustableContentPage), default(Thickness),
		propertyChanged: (b, o, n) => OnAutoSafeAreaPropertyChanged(b, o, nameof(BaseContentPadding)));

	/// <summary>Cancelled when the page leaves, so pending safe-area checks stop.</summary>
	private CancellationTokenSource CancellationTokenSource { get; set; } = new();

	/// <summary>With false, padding goes back to BaseContentPadding (no insets).</summary>
	private void SetSafeAreaInset(bool enabled)
	{
		if (!enabled)
			Padding = (Thickness)GetValue(BaseContentPaddingProperty);
	}
}
