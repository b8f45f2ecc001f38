using CarScannerMaui.Common.Resources.Fonts;
using CarScannerMaui.Dashboard.Items;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.ViewModels.Base;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionList : ContentView
{
    public SectionList()
    {
		// Builds the layout from the XAML. This class adds no logic of its own.
		InitializeComponent();
	}
}
