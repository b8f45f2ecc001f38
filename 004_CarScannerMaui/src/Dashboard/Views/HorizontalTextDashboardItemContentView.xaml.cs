/*
 * Loads the XAML layout of the horizontal text dashboard item view and nothing more.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.Dashboard.Views;

public partial class HorizontalTextDashboardItemContentView : ContentView
{
	public HorizontalTextDashboardItemContentView()
	{
		InitializeComponent();
	}
}
