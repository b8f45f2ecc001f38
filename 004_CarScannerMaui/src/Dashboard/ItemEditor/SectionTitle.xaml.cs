using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.Models;
namespace CarScannerMaui.Dashboard.ItemEditor;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SectionTitle : ContentView
{
	public SectionTitle()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Refreshes the editor only on becoming visible, by raising a change named "DashboardItem".
    /// Nothing happens when hidden or with no DashboardItemEditorPage ancestor.
    /// </summary>
    private void ElementVisible_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "IsVisible")
        {
            if (sender is ContentView cView)
            {
                if (cView.IsVisible == true)
                {
                    // If section was made visible when it wasn't previously, refresh the contents of the menu,
                    // if this would be done automatically, the whole menu would remain unresponsive for a couple second

                    DashboardItemEditorPage? parentItemEditor = this.GetParentOfType<DashboardItemEditorPage>();
                    parentItemEditor?.OnPropertyChanged(nameof(DashboardItem));
                }
            }
        }
    }
}
