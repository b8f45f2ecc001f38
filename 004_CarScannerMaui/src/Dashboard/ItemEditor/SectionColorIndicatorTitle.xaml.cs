/*
 * Content view code-behind whose handler re-announces ComponentIsVisibleExt whenever a watched
 * IsVisibleXY property changes.
 */
namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionColorIndicatorTitle : Microsoft.Maui.Controls.ContentView
{
    public SectionColorIndicatorTitle()
    {
        InitializeComponent();
    }

    private void ElementVisible_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Using nameof keeps this comparison in step if IsVisibleXY is renamed.
        if (e.PropertyName == nameof(Controls.AlwaysVisibleControl.IsVisibleXY))
        {
            OnPropertyChanged(nameof(ComponentIsVisibleExt));
        }
    }
}
