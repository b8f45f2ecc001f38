/*
 * Code-behind for a plain PID selector that shows a filtered list of PIDs from
 * availablePIDsLiveDataViewModel. Setting Filter restarts a one-second timer. When it fires, the
 * filtered PIDs replace the contents of FilteredPidsCollection on the main thread. Query
 * attributes set the selection limit and add an opened PID to the selection. The view model is
 * disposed when the page disappears.
 */
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;
using System.Timers;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class PidSelectorSimple : Controls.AutoAdjustableContentPage, IQueryAttributable
{
    private string? _filter;

    public PidSelectorSimple()
    {
        InitializeComponent();
        Disappearing += PidSelectorSimple_Disappearing;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        LoadViewPrefs();
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
        UpdateViewPrefs(page.Width);
    }

    private void PidSelectorSimple_Disappearing(object? sender, EventArgs e)
    {
        // Guarded with a null check, because the handler can run when no view model was created.
        if (availablePIDsLiveDataViewModel != null)
        {
            availablePIDsLiveDataViewModel.Dispose();
        }
    }

    public SmartCollection<PID> FilteredPidsCollection { get; private set; } = [];

    public IPID? SelectedPID
    {
        get;
        private set;
    }

    private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {

    }

    private void _filterTimer_Elapsed(object? sender, ElapsedEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Reads _filter when the timer fires, so only the last value set within the window is
            // used.
            var l = availablePIDsLiveDataViewModel.GetAllPidsFiltered(_filter);
            FilteredPidsCollection.ReplaceRange(l);
        });
    }

    /// <summary>
    /// A debounced setter. Each new value stops and restarts the 1000 ms timer, so typing "rpm"
    /// within a second triggers one filter pass, not three.
    /// </summary>
    public string? Filter
    {
        set
        {
            _filter = value;
            if (filterTimer.Enabled)
                filterTimer.Stop();
            filterTimer.Interval = 1000;
            filterTimer.Start();
        }
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);
        SaveViewPrefs();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The limit is taken only when the value is boxed as an int.
        if (query.TryGetValue("MaxSelectedPids", out var maxSelectedPids))
        {
            if (maxSelectedPids is int maxSelectedPidsInt)
            {
                MaxSelectedPids = maxSelectedPidsInt;
            }
        }
        if (query.TryGetValue("openedPid", out var pid))
        {
            if (pid is byte[] b && b.Length == 2)
            {
                var openedPid = new IPID(b[0], b[1]);
                // The opened PID is added only if it is not already selected, so repeated
                // navigation does not duplicate it. The list is then assigned back to
                // SelecTedPids.
                if (!SelectedPids.Contains(openedPid))
                {
                    SelectedPids.Add(openedPid);
                }
                SelecTedPids = SelectedPids;
            }
        }
    }
}
