/*
 * Shows several live-data charts for one dashboard item and lets the user choose which PIDs they
 * plot. The settings button opens a modal picker. Its callback brings the item's chart models in
 * line with the choice, rebuilds the dashboard and restarts OBD requests, whose responses then
 * refresh the chart. The layout span is recomputed on first load, on size change and on each chart
 * or legend toggle, from the page size, the orientation and the configured charts per row.
 */
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;
using CarScannerMaui.ViewModels.Chart;
using Microsoft.Maui.Platform;
using static CarScannerMaui.OBD2.Protocol.Protocol6;
using static CarScannerMaui.OBD2.Protocol.Protocol4;
using static CarScannerMaui.OBD2.Protocol.Protocol8;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard;
using Syncfusion.Maui.Toolkit.Charts;
using CarScannerMaui.Maui;
using static CarScannerMaui.Common.MessagingService;
using CarScannerMaui.Common;
using Dashboard.ViewModels;
using CarScannerMaui.Controls;
using System.Collections.Concurrent;

namespace CarScannerMaui.Pages;
public partial class CombinedChartPage : AutoAdjustableContentPage
{
    public CombinedChartPage()
	{
        InitializeComponent();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
    }

    /// <summary>
    /// Narrows the base Model to the dashboard item type; it is null when the base holds anything
    /// else, and the settings button then does nothing.
    /// </summary>
    private new DashboardItemViewModel? Model { get => base.Model as DashboardItemViewModel; set => base.Model = value; }

    private void btnSettingsClicked()
    {
        if (Model == null) return;

        // The button stays hidden while the picker is open and is restored by the picker's Closed
        // handler, so a second picker can't be opened on top.
        btn_settings.IsVisible = false;
        btn_settings.IsEnabled = false;

        var page = new ChartSettingsPage(Model.PIDSNames, true);
        page.Show = (pids) =>
        {
            SynchronizeModels(pids);
            Model.ServicesAndPidsLookup = pids.ToServicesAndPidsLookup();
            Model.UpdatePIDSNamesfromServicesAndPidsLookup();
            UpdateInterface();
        };
        page.Closed += (s, e) =>
        {
            btn_settings.IsVisible = true;
            btn_settings.IsEnabled = true;
        };
        Navigation.PushModalAsync(page);
    }

    /// <summary>
    /// Compares the current model keys with the picked PIDs. Removed PIDs lose their chart model,
    /// which is disposed, and new PIDs get a fresh one from GetChartF. With nothing left, requests
    /// are only cleared; otherwise the dashboard is rebuilt and requests are resent for every
    /// remaining model.
    /// </summary>
    private void SynchronizeModels(List<IPID> pids)
    {
        var keys = Model!.Models.Keys.ToList();
        keys.Except(pids).ToList().ForEach(k =>
        {
            var frame = Model.Models[k];
            Model.Models.Remove(k);
            frame?.DisposeAsync();
        });
        pids.Except(keys).ToList().ForEach(k =>
        {
            Model.Models.TryAdd(k, k.GetChartF());
        });
        if (Model.Models.Values.Count == 0)
            Model.OBDService.ClearRequest();
        else
        {
            // A zero width or height falls back to the page size, truncated to whole units.
            if (w == 0 || h == 0)
            {
                w = (int)width;
                h = (int)height;
            }
            InitDashboard(Model.Models.Values.ToList(), w, h, MVVMHelpers.GetChartsRenderType());
            // Clearing before sending makes the new request set replace the old one.
            Model.OBDService.ClearRequest();
            Model.OBDService.SendRequests(Model.Models.Values.ToList(), AddRequestsDelegate, true);
        }
    }

    private void AddRequestsDelegate(List<OBDRequest> requests)
    {
        // chart.UpdateData runs once per request in the batch, always on the main thread.
        foreach (var request in requests)
        {
            if (!MainThread.IsMainThread)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    chart.UpdateData();
                });
            }
            else
            {
                chart.UpdateData();
            }
        }
    }

    /// <summary>
    /// The chart and legend buttons switch which view shows by changing opacity; the list source is
    /// set to null first so it rebinds to the current models.
    /// </summary>
    private void btnChartClicked()
    {
        Model!.SelectAll();
        UpdateInterface();
        list.ItemsSource = null;
        list.ItemsSource = Model!.Models.Values.ToList();
        rootGrid.IsEnabled = false;
        chart.Opacity = 0;
        btnLegend.Opacity = 1;
    }

    private void btnLegendClicked()
    {
        Model!.SelectAll();
        UpdateInterface();
        list.ItemsSource = null;
        list.ItemsSource = Model!.Models.Values.ToList();
        rootGrid.IsEnabled = true;
        chart.Opacity = 1;
        btnLegend.Opacity = 0;
    }

    private void btnHint_Tapped(object? sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
            MessageBox(
                Localization.Resources.ResourceDesigner.LONGPRESS_COLLAPSE_EXPAND,
                Localization.Resources.ResourceDesigner.HINT));
    }

    private void ContentPagePlus_Loaded(object? sender, EventArgs e)
    {
        // Only the first Loaded event updates the layout.
        if (!IsLoaded) UpdateInterface();
        IsLoaded = true;
    }

    private void chartTapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {
        btnLegendClicked();
    }

    private void UpdateInterface()
    {
        try
        {
            var itemsLayout = (list.ItemsLayout as GridItemsLayout)!;
            // Example: not rotated, 4 charts per row and an 800x600 page give a ratio of about
            // 1.33, so the span is 4. At 700x600 the ratio is about 1.17 and the span becomes
            // (4-1)/2*2+1 = 3, the largest odd count not above 4. A rotated page gets a span of 1
            // in both branches.
            var chartsInRow = Rotated ? 1 : MVVMHelpers.GetChartsInRow();
            var min = Math.Min(lastSize.Width, lastSize.Height);
            var max = Math.Max(lastSize.Width, lastSize.Height);
            if ((Rotated && min == max) || (!Rotated && max / min > 1.3))
                itemsLayout.Span = chartsInRow;
            else
                itemsLayout.Span = (chartsInRow - 1) / 2 * 2 + 1;
        }
        catch (Exception ex)
        {
            // Layout errors are shown in a message box.
            MessageBox(ex.ToString());
        }
    }

    private void ContentPagePlus_SizeChanged(object? sender, EventArgs e)
    {
        UpdateInterface();
    }
}
