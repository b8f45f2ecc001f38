/*
 * Code-behind for the multi-chart dashboard item view; it only loads its XAML.
 */
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Dashboard.Views;

public partial class MultiChartDashboardItem : ContentView
{
	public MultiChartDashboardItem()
	{
		InitializeComponent();
	}
}
