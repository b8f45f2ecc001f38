/*
 * Loads the XAML layout of the dashboard indicator item view and adds no behaviour of its own.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.ViewModels;
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.Dashboard.Views;

public partial class DashboardIndicatorItemContentView : ContentView
{
	public DashboardIndicatorItemContentView()
	{
		InitializeComponent();
	}
}
