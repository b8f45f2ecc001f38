namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionCircularGauge
{
    /// <summary>The red line's colour row shows with the red line's own settings.</summary>
    public bool ComponentIsVisibleExt => redLine?.IsVisibleXY == true;
}

public partial class SectionColorIndicatorTitle
{
    /// <summary>The warning colours show with the warning thresholds.</summary>
    public bool ComponentIsVisibleExt => warnings?.IsVisibleXY == true;
}
