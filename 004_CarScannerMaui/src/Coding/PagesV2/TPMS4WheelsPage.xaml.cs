/*
 * Wires the page's load event and two buttons to handlers. Loading refreshes visibility, the
 * update button starts UpdateState and the save button starts SaveState, each as a task that is
 * not awaited. ShowActivity adds a short-lived label to the activity frame.
 */
using System;
using System.Collections.Generic;
using CarScannerMaui.Coding;
using CarScannerMaui.Coding.VAG;
using CarScannerMaui.Common;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Platform;


namespace CarScannerMaui.Coding.PagesV2;

public partial class TPMS4WheelsPage : global::Microsoft.Maui.Controls.ContentPage, global::Microsoft.Maui.Controls.IQueryAttributable
{
    public TPMS4WheelsPage()
    {
        InitializeComponent();

        page.Loaded += page_Loaded;
        btnUpdateState.Clicked += BtnUpdateState_Clicked;
        btnSaveNewValue.Clicked += btnSaveState_Clicked;
    }

    public void ApplyQueryAttributes(global::System.Collections.Generic.IDictionary<string, object> query)
    {
    }

    private void page_Loaded(object sender, EventArgs e)
    {
        UpdateVisibility();
    }

    private void BtnUpdateState_Clicked(object sender, EventArgs e)
    {
        // The task is discarded so the click handler returns at once; its result and any exception
        // are not observed here.
        _ = UpdateState();
    }

    private void btnSaveState_Clicked(object sender, EventArgs e)
    {
        _ = SaveState();
    }

    private void ShowActivity(string s)
    {
        var lbl = new ActivityLabel(600) { Text = s };
        // Inserting at index 0 puts the newest message above earlier ones.
        activityFrame.Children.Insert(0, lbl);
        lbl.Show();
    }
}
