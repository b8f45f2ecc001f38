/*
 * Lets the user pick PIDs from the PID cache, with the list filtered by search text and sorted by
 * description or by PID number. All filtering and sorting happen in the filter timer's Elapsed
 * handler, which always runs on the UI thread and rebuilds FilteredPidsCollection from the cache
 * each time. The select-all and clear-all actions set PidSelected and keep lv.SelectedItems in
 * step, limited by MaxItems. OK copies the selected PIDs into
 * PIDsCache.Instance.SelectedParameters and navigates back. Navigation query keys MaxItems and
 * Filter set up the page.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Helpers;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.Settings.SettingsStructure;
using Microsoft.Maui.Controls;
using System.Diagnostics;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class MultiPidSelectorSimple : AutoAdjustableContentPage, IQueryAttributable
{
    List<PidWithSelected> _sourcePidsCollection;
    public SmartCollection<PidWithSelected> FilteredPidsCollection { get; private set; } = new();

    /// <summary>
    /// 0 means no limit; the OK button is hidden only for exactly one item, e.g. MaxItems = 1 hides
    /// it, 0 or 3 show it.
    /// </summary>
    public int MaxItems { get; set { field = value; btnOK.IsVisible = value == 0 || value > 1; } } //can select multiple

    /// <summary>
    /// One-shot timer (AutoReset false), so each Stop/Start pair pushes the rebuild back by a full
    /// FilterUpdateInterval.
    /// </summary>
    System.Timers.Timer _filterTimer;

    /// <summary>
    /// 0 sorts by description, 1 by PID number.
    /// </summary>
    int _sortIndex = 0;

    public MultiPidSelectorSimple()
    {
        InitializeComponent();

        _filterTimer = new System.Timers.Timer(AppPreferences.Instance.FilterUpdateInterval)
        {
            AutoReset = false
        };
        _filterTimer.Elapsed += _filterTimer_Elapsed;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        if (AppPreferences.Instance.ShowFps)
        {
            page.Title = this.GetType().Name; //showing for debugging
        }
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        AdjustAccordingToAvailableSpace();
    }

    /// <summary>
    /// Setting the source list to null makes the next filter run load a fresh copy from the cache.
    /// </summary>
    private void MultiPidSelectorSimple_Disappearing(object? sender, EventArgs e)
    {
        Debug.WriteLine("Memory cleanup in MultiPidSelectorSimple");
        FilteredPidsCollection.Clear();
        _sourcePidsCollection?.Clear();
        _sourcePidsCollection = null;
    }

    private void ToolbarChecked_Tapped()
    {
        lv.SelectedItems ??= [];

        foreach (var p in FilteredPidsCollection)
        {
            p.PidSelected = true;

            // PidSelected is set on every item, but lv.SelectedItems honours the cap: with
            // MaxItems 3 and two already selected, 2 + 1 <= 3 adds one more, and every later item
            // is skipped.
            if (MaxItems == 0 || lv.SelectedItems.Count + 1 <= MaxItems)
            {
                if (!lv.SelectedItems.Contains(p))
                    lv.SelectedItems.Add(p); //this was needed after adding the multidefinition
            }
        }

        UpdateToolbar();
    }

    private void ToolbarUnchecked_Tapped()
    {
        lv.SelectedItems ??= [];

        foreach (var p in FilteredPidsCollection)
        {
            p.PidSelected = false;

            if (lv.SelectedItems.Contains(p))
                lv.SelectedItems.Remove(p); //this was needed after adding the multidefinition
        }

        UpdateToolbar();
    }

    /// <summary>
    /// Called off the UI thread, it re-posts itself to the main thread; there it raises a Selected
    /// change on each filtered item so the rows redraw.
    /// </summary>
    private async void UpdateToolbar()
    {
        if (MainThread.IsMainThread)
        {
            foreach (var p in FilteredPidsCollection)
            {
                p.OnPropertyChanged(nameof(p.Selected));
            }
        }
        else
        {
            await MainThread.InvokeOnMainThreadAsync(() => UpdateToolbar());
        }
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Flips between 0 and 1; restarting the timer makes the re-sort run once after the
        // interval instead of at once.
        _sortIndex = (_sortIndex + 1) % 2;
        _filterTimer.Stop();
        _filterTimer.Start();
    }
}

//Filter part
public partial class MultiPidSelectorSimple : IQueryAttributable
{
    /// <summary>
    /// Raised on a System.Timers thread pool thread and re-dispatched to the UI thread. The collection is cleared and
    /// fully rebuilt on every run.
    /// </summary>
    private void _filterTimer_Elapsed(object? sender, System.Timers.ElapsedEventArgs e)
    {
        if (!MainThread.IsMainThread)
        {
            MainThread.BeginInvokeOnMainThread(() => _filterTimer_Elapsed(sender, e));
            return;
        }

        if (searchBar == null)
            return;

        // Cleared before the rebuild, so the view never mixes old and new results.
        FilteredPidsCollection.Clear();

        if (_sourcePidsCollection == null)
        {
            _sourcePidsCollection = PIDsCache.Instance.AvailablePIDsAsPidWithSelected.ToList();
        }

        if (!string.IsNullOrEmpty(searchBar.Text))
        {
            // Text that parses as hex is matched against Pid or CustomPid: "0C" gives 12. Short
            // words made only of A–F letters, e.g. "Fe", also parse as hex (254) and take this
            // branch.
            if (int.TryParse(searchBar.Text, System.Globalization.NumberStyles.HexNumber, null, out int searchPid))
            {
                var q = PIDsCache.Instance.AvailablePIDsAsPidWithSelected.Where(pd => pd.Pid == searchPid || pd.CustomPid == searchPid).ToList();
                FilteredPidsCollection.AddRange(q);
            }
            else
            {
                // Case-insensitive substring match on Description or Units; a null Units never
                // matches.
                var q = PIDsCache.Instance.AvailablePIDsAsPidWithSelected.Where(pd => pd.Description.Contains(searchBar.Text, StringComparison.OrdinalIgnoreCase)
                    || pd.Units?.Contains(searchBar.Text, StringComparison.OrdinalIgnoreCase) == true).ToList();
                FilteredPidsCollection.AddRange(q);
            }
        }
        else
        {
            FilteredPidsCollection.AddRange(PIDsCache.Instance.AvailablePIDsAsPidWithSelected);
        }

        // Sorting happens after filtering, so it applies to the filtered set only.
        if (_sortIndex == 0)
        {
            FilteredPidsCollection.Sort((p1, p2) => p1.Description.CompareTo(p2.Description));
        }
        else
        {
            FilteredPidsCollection.Sort((p1, p2) => p1.Pid.CompareTo(p2.Pid));
        }
    }

    public string Filter
    {
        set
        {
            // Without a search bar the value is dropped.
            if (searchBar != null)
            {
                searchBar.Text = value;
            }
        }
    }
}

public partial class MultiPidSelectorSimple : IQueryAttributable
{
    /// <summary>
    /// The selection is read from lv.SelectedItems, not from PidSelected. An existing
    /// SelectedParameters list is cleared and refilled rather than replaced.
    /// </summary>
    private void btnOK_Clicked(object? sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            try
            {
                if (PIDsCache.Instance.SelectedParameters is null)
                    PIDsCache.Instance.SelectedParameters = lv.SelectedItems.Select(i => ((PidWithSelected)i).Pid).ToList();
                else
                {
                    PIDsCache.Instance.SelectedParameters.Clear();
                    PIDsCache.Instance.SelectedParameters.AddRange(lv.SelectedItems.Select(i => ((PidWithSelected)i).Pid).ToList());
                }

                var success = await AppShell.Instance.NavigateBack();

                // A failed navigation leaves the saved parameters in place and only shows a
                // message; any exception goes to debug output.
                if (!success)
                {
                    await CarScannerHelper.ShowMessageBox(Language.Resources.Error, "Not saved", string.Format(Language.Resources.PleaseXSaveYourChangesFirst, page.Title ?? "Multi-PID"));
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"MultiPidSelectorSimple - OnSaveMenuItemClicked: {ex.Message}");
            }
        }
        );
    }
}

//Page state part
public partial class MultiPidSelectorSimple
{
    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // MaxItems is applied only when the value is a boxed int; Filter is passed through
        // ToString, and null stays null.
        if (query.TryGetValue(nameof(MaxItems), out var maxItems) && maxItems is int max)
            MaxItems = max;

        if (query.TryGetValue(nameof(Filter), out var filter))
            Filter = filter?.ToString();
    }
}
