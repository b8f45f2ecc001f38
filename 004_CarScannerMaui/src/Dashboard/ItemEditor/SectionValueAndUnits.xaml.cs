using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.Models;
namespace CarScannerMaui.Dashboard.ItemEditor;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SectionValueAndUnits : ContentView
{
	public SectionValueAndUnits()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Acts only when the section becomes visible; hiding it refreshes nothing, and so does a
    /// missing DashboardItemEditorPage ancestor.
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
                    // Raises a change named "DashboardItem" on the editor.
                    parentItemEditor?.OnPropertyChanged(nameof(DashboardItem));
                }
            }
        }
    }
}
