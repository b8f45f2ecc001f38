/*
 * Editor section that only builds its markup through InitializeComponent and has no logic of its
 * own.
 */
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionList : ContentView
{
    public SectionList()
    {
		InitializeComponent();
	}
}
