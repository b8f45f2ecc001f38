/*
 * Content view code-behind that turns IsVisibleXY changes into a ComponentIsVisibleExt change
 * notification.
 */
namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionCircularGauge : Microsoft.Maui.Controls.ContentView
{
    public SectionCircularGauge()
    {
        InitializeComponent();
    }

    private void ElementVisible_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Controls.AlwaysVisibleControl.IsVisibleXY))
        {
            // Bindings to ComponentIsVisibleExt then re-read its value; other property changes
            // raise nothing.
            OnPropertyChanged(nameof(ComponentIsVisibleExt));
        }
    }
}
