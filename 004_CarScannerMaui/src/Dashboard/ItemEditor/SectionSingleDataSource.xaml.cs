/*
 * Editor section for items that read from exactly one sensor. Tapping the select button looks up
 * the enclosing item editor page, lets the user pick a sensor, and makes the source built from
 * that pick the item's only data source.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;
using CarScannerMaui.Views;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionSingleDataSource : ContentView
{
    //--------------------------------------------------------------------------------------------
    public SectionSingleDataSource()
    {
        // Builds the buttons and layout defined in the markup.
        InitializeComponent();
    }


    //--------------------------------------------------------------------------------------------
    private async void btnSelectSensor_Tapped(object sender, EventArgs e)
    {
        // The chosen sensor becomes the item's one data source.
        if (this.GetParentOfType<DashboardItemEditorPage>() is not { Model: not null } editor)
            return;
        // Uses the same picker and translated title as the multi-source section. A null result
        // means no sensor was chosen.
        var pid = await Dash.DashboardPage.PickSensorAsync(editor, CarScannerMaui.Localization.GetTranslation("DashboardItemEditor_ChangeSensorProperties"));
        // Replaces the whole collection with a single entry, so any earlier sources are dropped,
        // including any extra ones left from a multi-source item.
        if (pid != null)
            editor.Model.DashboardItem.DataSources = [Dash.DashboardPage.SourceOf(pid)];
    }


    //--------------------------------------------------------------------------------------------
    private void btnSensorProperties_Tapped(object sender, EventArgs e)
    {

    }

}
