/*
 * Code-behind for a PID selector page that lists the models of all live-data flex pages. On each
 * navigation to the page, it rebuilds ModelsCollection and then loads view preferences; it saves
 * them again when navigated away from. Scroll events go through a 500 ms System.Timers debounce
 * before UpdateRequests runs on the main thread. A separate filter timer shows or hides list rows
 * by text. Query attributes can set the shared LiveDataAction mode and mark the model that owns an
 * opened PID.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;
using CarScannerMaui.Views.LiveData.FlexLayout;
using System.Timers;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class PidSelectorPageWithLiveData : AutoAdjustableContentPage, IQueryAttributable
{
    /// <summary>
    /// Holds the raw filter text; it is lowercased when the filter timer fires.
    /// </summary>
    private string? _filter;

    public PidSelectorPageWithLiveData()
    {
        InitializeComponent();
        Disappearing += PidSelectorPageWithLiveData_Disappearing;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // The models must be rebuilt before the view preferences load, so preferences apply to the
        // current list.
        InitializeModels();
        LoadViewPrefs();
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
        // Uses the width of the page element, not the width argument passed to this override.
        UpdateViewPrefs(page.Width);
    }

    private void PidSelectorPageWithLiveData_Disappearing(object? sender, EventArgs e)
    {
    }

    /// <summary>
    /// This runs on a timer thread, so all view changes are marshalled to the main thread. A null
    /// or empty filter makes every VisualElement in the list visible again. Otherwise only
    /// StackLayouts that implement IContainView are shown or hidden. Other elements keep whatever
    /// visibility they had.
    /// </summary>
    private void _filterTimer_Elapsed(object? sender, ElapsedEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (_filter == null || _filter.Equals(""))
            {
                foreach (var item in lv.FindByClass<VisualElement>())
                {
                    item.IsVisible = true;
                }
                return;
            }
            var filter = _filter.ToLower();
            foreach (var item in lv.FindByClass<StackLayout>())
            {
                {
                    if (item is not IContainView iContainView)
                        continue;
                    item.IsVisible = iContainView.ContainsText(filter);
                }
            }
        });
    }

    private void _scrollTimer_Elapsed(object? sender, ElapsedEventArgs e)
    {
        // When a request update was scheduled, the timer is restarted for another 500 ms and this
        // tick is used up. UpdateRequests then runs on the next tick.
        if (setRequestsTimerWasScheduled)
        {
            setRequestsTimerWasScheduled = false;
            _scrollTimer.Stop();
            _scrollTimer.Interval = 500;
            _scrollTimer.Start();
            return;
        }
        MainThread.BeginInvokeOnMainThread(() =>
        {
            UpdateRequests();
        });
    }


    /// <summary>
    /// Clears ModelsCollection, then appends the models of every live-data flex page, page by page.
    /// </summary>
    private void InitializeModels()
    {
        // The collection is cleared first, so repeated navigation does not pile up duplicate
        // models.
        ModelsCollection.Clear();
        foreach (var flP in LiveDataFlexLayoutPages.Pages)
        {
            foreach (var model in flP.PageModels)
            {
                ModelsCollection.Add(model);
            }
        }
    }

    /// <summary>
    /// Each scroll event restarts the 500 ms timer, so UpdateRequests runs only after 500 ms with
    /// no scrolling. If a tick is still pending with the scheduled flag set, resources are cleared
    /// and the flag is reset before the restart.
    /// </summary>
    private void PerformScrolledAction()
    {
        if (_scrollTimer.Enabled)
        {
            if (setRequestsTimerWasScheduled)
            {
                ClearResources();
                setRequestsTimerWasScheduled = false;
            }
            _scrollTimer.Stop();
        }
        _scrollTimer.Interval = 500;
        _scrollTimer.Start();
    }

    private void lv_Scrolled(object? sender, ItemsViewScrolledEventArgs e)
    {
        PerformScrolledAction();
    }

    public SmartCollection<LiveDataBaseModel> ModelsCollection { get; private set; } = [];

    private void ClearResources()
    {
    }

    private void UpdateRequests()
    {
    }

    private void AddRequestsDelegate(List<OBDRequest> requests)
    {
    }

    /// <summary>
    /// Only stores the text; rows are refiltered when the filter timer next fires.
    /// </summary>
    public string? Filter
    {
        set
        {
            _filter = value;
        }
    }

    public IPID? SelectedPID
    {
        get;
        private set;
    }

    private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {

    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // "type" sets the shared LiveDataAction.Selected mode, which the Add check below reads.
        if (query.TryGetValue("type", out var type))
        {
            if (type is LiveDataActionType actionType)
            {
                LiveDataAction.Selected = actionType;
            }
        }

        if (query.TryGetValue("openedPid", out var pid))
        {
            // An opened PID arrives as exactly two bytes; any other length or type is ignored.
            if (pid is byte[] b && b.Length == 2)
            {
                var openedPid = new IPID(b[0], b[1]);

                // Find models that match this PID
                var matchingModels = ModelsCollection.Where(x => x.Pids.Contains(openedPid)).ToList();

                // Nothing changes unless exactly one model owns the PID, so a PID shared by two
                // models leaves the selection alone.
                if (matchingModels.Count != 1)
                    return;

                var openedModel = matchingModels.FirstOrDefault();

                if (openedModel != null)
                {
                    // Get all PIDs from all models in the collection
                    var allPids = ModelsCollection.SelectMany(x => x.Pids).ToList();

                    if (!allPids.Contains(openedPid))
                    {
                        allPids.Add(openedPid);
                    }

                    // The owning model is ticked only in Add mode. Its PIDs are put into
                    // SelecTedPids in every mode.
                    if (LiveDataAction.Selected == LiveDataActionType.Add)
                    {
                        if (openedModel is ViewModels.Base.LiveData.LiveDataOneLineModel oneLine)
                        {
                            oneLine.IsChecked=true;
                        }
                        else if (openedModel is LiveDataSeveralLinesModel severalModel)
                        {
                            severalModel.IsChecked=true;
                        }
                    }
                    SelecTedPids = allPids;
                }
            }
        }
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);
        SaveViewPrefs();
    }
}
