/*
 * Code-behind for the vertical text dashboard item view; it only loads its XAML layout.
 */
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Dashboard.Views;

public partial class VerticalTextDashboardItemContentView : ContentView
{

    public VerticalTextDashboardItemContentView()
    {
        InitializeComponent();
    }

}
