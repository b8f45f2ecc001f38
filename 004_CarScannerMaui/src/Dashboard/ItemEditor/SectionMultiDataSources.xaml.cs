/*
 * Editor section that lets the user append sensors to a dashboard item's data sources. A tap finds
 * the enclosing item editor page, asks the dashboard page to pick a sensor, and adds the source
 * built from that pick.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionMultiDataSources : ContentView
{
    public SectionMultiDataSources()
    {
        InitializeComponent();
    }

    //--------------------------------------------------------------------------------------------
    private async void addGrid_Tapped(object sender, TappedEventArgs e)
    {
        // The chosen sensor is added to the item's data sources.
        if (this.GetParentOfType<DashboardItemEditorPage>() is not { Model: not null } editor)
            return;
        // The picker is opened over the editor page with a translated title.
        var pid = await Dash.DashboardPage.PickSensorAsync(editor, CarScannerMaui.Localization.GetTranslation("DashboardItemEditor_ChangeSensorProperties"));
        // A null pick leaves the sources unchanged. Otherwise a new collection is built with the
        // new source at the end and assigned whole, so the property setter runs.
        if (pid != null)
            editor.Model.DashboardItem.DataSources = [.. editor.Model.DashboardItem.DataSources, Dash.DashboardPage.SourceOf(pid)];
    }

    //--------------------------------------------------------------------------------------------
    private void itemGrid_Tapped(object sender, TappedEventArgs e)
    {

    }
}
