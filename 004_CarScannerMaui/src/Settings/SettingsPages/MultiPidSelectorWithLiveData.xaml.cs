/*
 * Shows a live data model for every available PID so the user can pick PIDs while watching their
 * values. The constructor builds one model per PID and two one-shot timers: one debounces search
 * and sort taps, the other waits for scrolling to stop. Filtering never removes models; it sets
 * FilteredVisible on each one and scrolls the list. Once scrolling stops, PerformScrolledAction
 * recomputes an index range and AddRequestsDelegate builds the OBD request list from the visible
 * models in that range, plus selected OBD PIDs, which is then published through NotifyPidsChanged.
 * Both methods lock _requestsCopy. OK stores the selected PIDs in
 * PIDsCache.Instance.SelectedParameters.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Helpers;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.Communication;
using CarScannerMaui.OBD2.Library.Enum;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.Settings.SettingsStructure;
using CarScannerMaui.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Diagnostics;
using Microsoft.Maui.Controls.Platform;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls.Shapes;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class MultiPidSelectorWithLiveData : AutoAdjustableContentPage, IQueryAttributable
{
    public int MaxItems { get; set { field = value; btnOK.IsVisible = value == 0 || value > 1; } } //can select multiple

    public SmartCollection<LiveDataBaseModel> ModelsCollection { get; private set; } = new();
    public List<IPID> SelectedPIDs { get; private set; } = [];

    System.Timers.Timer _filterTimer;
    System.Timers.Timer _scrollTimer;

    /// <summary>
    /// The list handed to NotifyPidsChanged; it is refilled in place from requests_initial.
    /// </summary>
    ObservableRangeCollection<OBDRequest> requests = new();

    /// <summary>
    /// The case labels give 0 A–Z, 1 ID and 2 favorites; taps cycle 0, 1, 2.
    /// </summary>
    int _sortIndex = 0;

    public MultiPidSelectorWithLiveData()
    {
        InitializeComponent();
        InitializeModels();

        _filterTimer = new System.Timers.Timer(AppPreferences.Instance.FilterUpdateInterval)
        {
            AutoReset = false
        };
        _filterTimer.Elapsed += _filterTimer_Elapsed;

        // Debounces scrolling: requests are rebuilt PidTimerMinimum after the last scroll event.
        _scrollTimer = new System.Timers.Timer(AppPreferences.Instance.PidTimerMinimum)
        {
            AutoReset = false
        };
        _scrollTimer.Elapsed += _scrollTimer_Elapsed;

        // New padding and margin are derived from the current ones and then replace them.
        AppMarginHelper.CalculateMarginForPage(Padding, Margin, out Microsoft.Maui.Thickness padding, out Microsoft.Maui.Thickness margin);
        Padding = padding;
        Margin = margin;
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
    /// Every model is disposed before the collection is cleared.
    /// </summary>
    private void MultiPidSelectorWithLiveData_Disappearing(object? sender, EventArgs e)
    {
        Debug.WriteLine("Memory cleanup in MultiPidSelectorWithLiveData");
        _requestsCopy.Clear();

        if(ModelsCollection is not null)
            ModelsCollection.ForEach(mdl => mdl.Dispose());

        ModelsCollection?.Clear();
    }

    private void ToolbarChecked_Tapped()
    {
        lv.SelectedItems ??= [];

        foreach (var m in ModelsCollection)
        {
            m.PidSelected = true;

            if (MaxItems == 0 || lv.SelectedItems.Count + 1 <= MaxItems)
            {
                // The cast to IList<object> gives the Contains/Add calls used here; the cap works
                // as in the simple selector.
                if (!((IList<object>)lv.SelectedItems).Contains(m))
                    ((IList<object>)lv.SelectedItems).Add(m); //this was needed after adding the multidefinition
            }
        }

        UpdateToolbar();
    }

    private void ToolbarUnchecked_Tapped()
    {
        lv.SelectedItems ??= [];

        foreach (var m in ModelsCollection)
        {
            m.PidSelected = false;

            if (((IList<object>)lv.SelectedItems).Contains(m))
                ((IList<object>)lv.SelectedItems).Remove(m); //this was needed after adding the multidefinition
        }

        UpdateToolbar();
    }

    private async void UpdateToolbar()
    {
        if (MainThread.IsMainThread)
        {
            foreach (var p in ModelsCollection)
            {
                p.OnPropertyChanged(nameof(p.Selected));
            }
        }
        else
        {
            await MainThread.InvokeOnMainThreadAsync(() => UpdateToolbar());
        }
    }
}

//Filter part
public partial class MultiPidSelectorWithLiveData : IQueryAttributable
{
    private void _filterTimer_Elapsed(object? sender, System.Timers.ElapsedEventArgs e)
    {
        if (!MainThread.IsMainThread)
        {
            MainThread.BeginInvokeOnMainThread(() => _filterTimer_Elapsed(sender, e));
            return;
        }

        // Nothing is filtered while the app is paused.
        if (searchBar == null || AppEvents.AppPaused)
            return;

        List<LiveDataBaseModel> toBeAdded;

        if (!string.IsNullOrEmpty(searchBar.Text))
        {
            if (int.TryParse(searchBar.Text, System.Globalization.NumberStyles.HexNumber, null, out int searchPid))
            {
                var q = ModelsCollection.Where(m => m.PID.Pid == searchPid || m.PID.CustomPid == searchPid).ToList();
                toBeAdded = q;
            }
            else
            {
                var q = ModelsCollection.Where(m => m.PID.Description.Contains(searchBar.Text, StringComparison.OrdinalIgnoreCase) || m.PID.Units?.Contains(searchBar.Text, StringComparison.OrdinalIgnoreCase) == true).ToList();
                toBeAdded = q;
            }
        }
        else
        {
            // Empty text keeps every model.
            toBeAdded = [.. ModelsCollection];
        }

        //Setting IsVisible on models after filter
        ModelsCollection.ForEach(model => model.FilteredVisible = toBeAdded.Contains(model));

        // The collection is not reordered here: sort index 0 scrolls to the top with animation,
        // any other value scrolls to the last item without animation.
        if (_sortIndex == 0)
        {
            lv.ScrollTo(0, position: ScrollToPosition.MakeVisible, animate: true);
        }
        else
        {
            lv.ScrollTo(ModelsCollection.Count - 1, position: ScrollToPosition.MakeVisible, animate: false);
        }
    }

    /// <summary>
    /// Runs on a timer thread; PerformScrolledAction does not switch to the UI thread and relies on
    /// its lock.
    /// </summary>
    private void _scrollTimer_Elapsed(object? sender, System.Timers.ElapsedEventArgs e)
    {
        PerformScrolledAction();
    }

    private void InitializeModels()
    {
        // One model per available PID, all added before the timers exist.
        foreach (var pid in PIDsCache.Instance.AvailablePIDs)
        {
            //this will add (create) OBDRequest, which will be used in AddRequestsDelegate
            var model = LiveDataModelCache.Instance.GetModelForPid(pid);

            ModelsCollection.Add(model);
        }
    }

    private void PerformScrolledAction()
    {
        // AddRequestsDelegate takes this same lock on the same thread; Monitor locks are
        // re-entrant, so this does not deadlock.
        lock (_requestsCopy)
        {
            _requestsCopy.Clear();

            try
            {
                if (!AppEvents.AppPaused) //didn't seem to happen with Live Data pages, but still better to be safe
                {
                    //might throw "Collection was modified; enumeration operation might not execute."
                    List<LiveDataBaseModel> copy = new();

                    //do not add not needed models
                    foreach (var model in ModelsCollection)
                    {
                        if (model.IsVisible)
                            copy.Add(model);
                    }

                    // First and last visible models give the range within the visible-only list.
                    // If none is visible, the previous index0/index1 are kept. Example: six visible
                    // models give 0 and 5.
                    int firstIndex = copy.FirstOrDefault() is var firstVisible && firstVisible != null ? copy.IndexOf(firstVisible) : index0;
                    int lastIndex = copy.LastOrDefault() is var lastVisible && lastVisible != null ? copy.IndexOf(lastVisible) : index1;

                    // Negative results fall back: with nothing visible and both indices still -1,
                    // index0 becomes 0 and index1 becomes Count - 1 = -1, so the range loop later
                    // adds nothing.
                    index0 = firstIndex >= 0 ? firstIndex : 0;
                    index1 = lastIndex >= 0 ? lastIndex : copy.Count - 1;
                }

                // The request lists are rebuilt even while paused, using the last stored range.
                requests.Clear();
                requests_initial.Clear();
                AddRequestsDelegate(requests_initial);
                requests.AddRange(requests_initial);

                AppEvents.Instance.NotifyPidsChanged(requests);
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"MultiPidSelectorWithLiveData - AddOBDCommands: {ex.Message}");
            }
        }
    }

    private void lv_Scrolled(object? sender, ItemsViewScrolledEventArgs e)
    {
        // Every scroll event restarts the countdown from the full PidTimerMinimum.
        if(_scrollTimer.Enabled)
        {
            _scrollTimer.Stop();
            _scrollTimer.Interval = AppPreferences.Instance.PidTimerMinimum;
        }

        _scrollTimer.Start();
    }

    private List<OBDRequest> requests_initial = new();
    private List<LiveDataBaseModel> _requestsCopy = new();

    /// <summary>
    /// -1/-1 means no range yet; AddRequestsDelegate then requests every visible model.
    /// </summary>
    int index0 = -1;
    int index1 = -1;

    /// <summary>
    /// Sets the request lists and filter timer to null, and the handlers use them without null
    /// checks, so a later tap or request rebuild would throw.
    /// </summary>
    private void ClearResources()
    {
        requests_initial.Clear();
        requests.Clear();
        requests_initial = null;
        requests = null;

        _filterTimer = null;
    }

    /// <summary>
    /// The same rebuild as PerformScrolledAction, but without recomputing the range or checking the
    /// pause flag.
    /// </summary>
    private void UpdateRequests()
    {
        requests.Clear();
        requests_initial.Clear();
        AddRequestsDelegate(requests_initial);
        requests.AddRange(requests_initial);

        AppEvents.Instance.NotifyPidsChanged(requests);
    }

    /// <summary>
    /// The parameter hides the requests field; only the list passed in is filled.
    /// </summary>
    private void AddRequestsDelegate(List<OBDRequest> requests)
    {
        lock (_requestsCopy)
        {
            _requestsCopy.Clear();

            //do not add not needed
            foreach(var model in ModelsCollection)
            {
                if(model.IsVisible)
                    _requestsCopy.Add(model);
            }

            if (index0 == -1 && index1 == -1)
            {
                foreach (var model in _requestsCopy)
                {
                    requests.Add(model.OBDRequest);
                }
            }
            else
            {
                // The range is used only when it fits the visible list: with six visible models,
                // 0..5 adds all six, while index1 = 6 adds none from the range.
                if (index0 >= 0 && index1 < _requestsCopy.Count)
                {
                    for (var i = index0; i <= index1; i++)
                    {
                        switch (_sortIndex)
                        {
                            case 0: //AZ
                            case 1: //ID
                                {
                                    //added check for this crashing at the very beginning when ModelsCollection is not yet initialized
                                    if (DeviceInfo.Platform != DevicePlatform.WinUI && DeviceInfo.Platform != DevicePlatform.WinUI)
                                    {
                                        if (_requestsCopy.Count > i || ModelsCollection.Count > i)
                                        {
                                            requests.Add(_requestsCopy[i].OBDRequest);
                                        }
                                    }
                                    else
                                    {
                                        if (ModelsCollection.Count > i)
                                        {
                                            requests.Add(_requestsCopy[i].OBDRequest);
                                        }
                                    }
                                }
                                break;
                            case 2: //Favorites, Favorites First, FIxed
                                {
                                    // For favorites the helper maps the row position to a possibly
                                    // different index in the visible list, and that index is
                                    // bounds-checked before use.
                                    int index = CarScannerHelper.GetSortedPidIndexIfDifferent(ModelsCollection, i);

                                    if (_requestsCopy.Count > index)
                                    {
                                        requests.Add(_requestsCopy[index].OBDRequest);
                                    }
                                }
                                break;
                        }
                    }
                }

                // Selected OBD-type models are added even when they are filtered out or outside
                // the range, without duplicates. This happens only when a range exists, not in the
                // -1/-1 branch.
                foreach (var model in ModelsCollection)
                {
                    if (model.Selected && model.PID.PidType == PIDType.OBD && !requests.Contains(model.OBDRequest))
                    {
                        requests.Add(model.OBDRequest);
                    }
                }
            }
        }
    }
}

//Selected PIDs part
public partial class MultiPidSelectorWithLiveData : IQueryAttributable
{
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

//Buttons part
public partial class MultiPidSelectorWithLiveData
{
    private void btnOK_Clicked(object? sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            try
            {
                // Takes a snapshot of the selection before the saved list is changed; each item
                // must be a LiveDataBaseModel.
                var lvsel = lv.SelectedItems.ToList();

                if (PIDsCache.Instance.SelectedParameters is null)
                    PIDsCache.Instance.SelectedParameters = lvsel.Select(i => ((LiveDataBaseModel)i).PID.Pid).ToList();
                else
                {
                    PIDsCache.Instance.SelectedParameters.Clear();
                    PIDsCache.Instance.SelectedParameters.AddRange(lvsel.Select(i => ((LiveDataBaseModel)i).PID.Pid).ToList());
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
                Debug.WriteLine($"MultiPidSelectorWithLiveData - btnOK_Clicked: {ex.Message}");
            }
        }
        );
    }
}

//Page state part
public partial class MultiPidSelectorWithLiveData
{
    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Cycles 0, 1, 2; restarting the filter timer reruns the filter and the scroll after the
        // interval.
        _sortIndex = (_sortIndex + 1) % 3;
        _filterTimer.Stop();
        _filterTimer.Start();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Same rules as the simple selector: MaxItems only from a boxed int, Filter through
        // ToString.
        if (query.TryGetValue(nameof(MaxItems), out var maxItems) && maxItems is int max)
            MaxItems = max;

        if (query.TryGetValue(nameof(Filter), out var filter))
            Filter = filter?.ToString();
    }
}
