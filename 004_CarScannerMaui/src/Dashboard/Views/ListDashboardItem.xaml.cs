/*
 * Code-behind for the list dashboard item view; it only loads its XAML.
 */
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Dashboard.Views;

public partial class ListDashboardItem : ContentView
{
	public ListDashboardItem()
	{
		InitializeComponent();
	}
	

}
