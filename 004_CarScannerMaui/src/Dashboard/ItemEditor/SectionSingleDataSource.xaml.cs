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
