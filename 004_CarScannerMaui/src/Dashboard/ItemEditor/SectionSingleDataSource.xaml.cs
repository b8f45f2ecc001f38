using CarScannerMaui.Common.Resources.Languages;
using CarScannerMaui.Common.Services.App;
using CarScannerMaui.Common.Services.Sensors;
using CarScannerMaui.Dashboard.Items;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.ViewModels.Base;
using CarScannerMaui.ViewModels;
using CarScannerMaui.Views;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionSingleDataSource : ContentView
{
    //--------------------------------------------------------------------------------------------
    public SectionSingleDataSource()
    {
        // Builds the controls and wires the sensor button taps to the handlers below. Named
        // elements are null until this has run.
        InitializeComponent();
    }


    //--------------------------------------------------------------------------------------------
    private void btnSelectSensor_Tapped(object sender, EventArgs e)
    {

    }


    //--------------------------------------------------------------------------------------------
    private void btnSensorProperties_Tapped(object sender, EventArgs e)
    {

    }

}
