/*
 * Editor section for a linear gauge item whose checkboxes show or hide matching groups of settings
 * controls. The checkboxes and grids come from the markup that InitializeComponent builds, and the
 * handler maps each checkbox to its grid.
 */
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using System.ComponentModel;
using CarScannerMaui.Common.Services.Popups;
using CarScannerMaui.Controls;
using CommunityToolkit.Maui.Extensions;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionLinearGauge : ContentView
{
    public SectionLinearGauge()
    {
		InitializeComponent();
	}

    //--------------------------------------------------------------------------------------------
    private void ElementVisible_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The type must match exactly, so any sender other than a CheckBox, including a subclass,
        // changes nothing.
        if (sender.GetType() == typeof(CheckBox))
        {
            var checkBox = (CheckBox)sender;
            // Visibility is copied from IsChecked on every property change instead of being
            // toggled, so the grid stays in step with the box.
            var showElement = checkBox.IsChecked;

            if (checkBox == checkShowName)
                gNameControls.IsVisible = showElement;

            if (checkBox == checkShowValue)
                gValueControls.IsVisible = showElement;

            if (checkBox == checkShowRangeBar)
                gRangeBarControls.IsVisible = showElement;
        }
    }
}
