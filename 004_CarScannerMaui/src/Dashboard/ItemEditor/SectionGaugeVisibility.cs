namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionCircularGauge
{
    /// <summary>The red line's colour row shows with the red line's own settings.</summary>
    public bool ComponentIsVisibleExt => redLine?.IsVisibleXY == true;

    /// <summary>A new item sets the red line's settings before this section's bindings read them again.</summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        OnPropertyChanged(nameof(ComponentIsVisibleExt));
    }
}

public partial class SectionColorIndicatorTitle
{
    /// <summary>The warning colours show with the warning thresholds.</summary>
    public bool ComponentIsVisibleExt => warnings?.IsVisibleXY == true;

    /// <summary>A new item sets the warning thresholds before this section's bindings read them again.</summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        OnPropertyChanged(nameof(ComponentIsVisibleExt));
    }
}
