/*
 * Editor section for a min/max/average item in which checkboxes show or hide groups of settings
 * controls. Each checkbox from the markup is compared by reference to a named field, and a
 * matching checkbox sets its grid's visibility.
 */
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using System.ComponentModel;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionMinMaxAvg : ContentView
{
    public SectionMinMaxAvg()
    {
		InitializeComponent();
	}

    //--------------------------------------------------------------------------------------------
    private void ElementVisible_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Checks for the exact type, so a subclass of CheckBox is ignored.
        if (sender.GetType() == typeof(CheckBox))
        {
            var checkBox = (CheckBox)sender;
            // The value is read again on each property change, so visibility always follows the
            // current checked state.
            var showElement = checkBox.IsChecked;

            if (checkBox == checkShowName)
                gNameControls.IsVisible = showElement;

            if (checkBox == checkShowValue)
                gValueControls.IsVisible = showElement;

            // A checkbox that matches none of the three fields leaves every grid as it was.
            if (checkBox == checkShowMinMax)
                gMinMaxControls.IsVisible = showElement;
        }
    }
}
