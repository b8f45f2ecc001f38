namespace CarScannerMaui.Dashboard.Views;

public partial class BaseDashboardItemView
{
    /// <summary>Redraws the tile from its item's style (force: even when the background kind is unchanged).</summary>
    public void updateStyle(bool force = false)
    {
        if (VM == null)
            return;
        // Every binding to the view model reads the item again.
        VM.OnPropertyChanged(string.Empty);
        UpdateInnerContent(force);
    }
}
