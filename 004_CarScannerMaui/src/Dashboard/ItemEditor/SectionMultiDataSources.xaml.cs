using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionMultiDataSources : ContentView
{
    public SectionMultiDataSources()
    {
        // Builds the layout and hooks up the tap handlers declared in the XAML.
        InitializeComponent();
    }

    //--------------------------------------------------------------------------------------------
    private async void addGrid_Tapped(object sender, TappedEventArgs e)
    {

    }

    //--------------------------------------------------------------------------------------------
    private void itemGrid_Tapped(object sender, TappedEventArgs e)
    {

    }
}
