/*
 * Loads and writes a TPMS value through LoadTPMSValue and SetTPMSValue, each given its own 5000 ms
 * token. One second after the page loads, a background task runs the read handler, which puts the
 * loaded text into LabelMainTest through a callback. A load or save that returns false marks the
 * status as failed.
 */
using CarScannerMaui.Coding.DB.Toyota;
using CarScannerMaui.OBD2;
using static CarScannerMaui.Resources.Languages;

using Microsoft.Maui.Controls;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;

namespace CarScannerMaui.Coding.PagesV2;

public partial class ToyotaTPMS2APage : ContentPage, IQueryAttributable
{
    public ToyotaTPMS2APage()
    {
        InitializeComponent();
        Loaded += page_Loaded;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

    }

    private void page_Loaded(object sender, EventArgs e)
    {
        Task.Factory.StartNew(async delegate ()
        {
            // The task started here is not awaited, so the read begins about a second after
            // Loaded, off the Loaded handler.
            await Task.Delay(1000);
            BtnUpdateState_Clicked(sender, e);
        });
    }

    private async void BtnUpdateState_Clicked(object sender, EventArgs e)
    {
        using CancellationTokenSource cts = new CancellationTokenSource(5000);
        if (await LoadTPMSValue(delegate(string text) { LabelMainTest.Text = text; }, cts.Token) == false)
        {
            await MarkStatus(false);
            return;
        }
    }

    private async void btnSaveState_Clicked(object sender, EventArgs e)
    {
        using CancellationTokenSource cts = new CancellationTokenSource(5000);
        if (await SetTPMSValue(cts.Token) == false)
        {
            await MarkStatus(false);
            return;
        }
    }
}
