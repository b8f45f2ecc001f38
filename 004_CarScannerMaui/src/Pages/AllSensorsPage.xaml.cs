/*
 * Shows a list of live sensor values, lets the user filter it, and asks for data only for the rows
 * currently on screen. The models are built once when the grid loads. A background loop waits for
 * them before subscribing to the messaging event. Appearing, scrolling and filtering each pass
 * through a one-shot 100 ms timer or a main-thread dispatch before the list or the request set
 * changes, and disappearing stops the live-data poller. Responses come back through the view
 * model's request delegate, which bumps per-request counters in the shared collection.
 */
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.OBD2;
using CarScannerMaui.ViewModels;
using System.Collections.Concurrent;
using System.Timers;
using System.Xml.Linq;
using static CarScannerMaui.Common.MessagingService;
using CarScannerMaui.Common;
using System.Diagnostics;
using CarScannerMaui.Controls;

namespace CarScannerMaui.Pages;

public partial class AllSensorsPage : AutoAdjustableContentPage
{
    /// <summary>
    /// Null until InitializeModels runs; the navigation loop waits on it before subscribing.
    /// </summary>
    public SmartCollection<LiveDataBaseModel> ModelsCollection { get; private set; }

    public AllSensorsPage()
    {
        InitializeComponent();
        Appearing += AllSensorsPage_Appearing;
        Disappearing += AllSensorsPage_Disappearing;
        cbUpdateVisible.IsChecked = false;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // Runs on a thread pool thread so the wait loops below don't hold up navigation.
        Task.Run(OnNavigatedToContinuationAsync);
    }

    private async void OnNavigatedToContinuationAsync()
    {
        // Polls every 100 ms until Grid_Loaded has built the models; vm is assigned last in
        // InitializeModels, so a non-null vm means its delegates are already attached.
        while (vm == null)
            await Task.Delay(100).ConfigureAwait(false);

        while (ModelsCollection == null)
            await Task.Delay(100).ConfigureAwait(false);

        // Removing before adding keeps a single subscription when the page is navigated to more
        // than once.
        MessageEvent -= HandleMessageEvent;
        MessageEvent += HandleMessageEvent;
        Debug.WriteLine($"[Page{nameof(vm)}] subscribe");
    }

    private void AllSensorsPage_Appearing(object? sender, EventArgs e)
    {
        UpdateRequests();
        // Clearing the filter restarts the debounce timer, so the full list is rebuilt about 100
        // ms after the page appears.
        Filter = null;
    }

    private void AllSensorsPage_Disappearing(object? sender, EventArgs e)
    {
        LiveDataPoller.Stop();
    }

    /// <summary>
    /// Both timers are used as one-shot debouncers; their Elapsed event is raised on a thread pool
    /// thread, which is why the handlers send UI work to the main thread.
    /// </summary>
    private readonly System.Timers.Timer _filterTimer = new(100);
    private readonly System.Timers.Timer _scrollTimer = new(100);
    private string? _filter;

    public string? Filter
    {
        // Each set stops and restarts the 100 ms window, so only the latest value is applied: sets
        // at 0 ms and 50 ms give one rebuild near 150 ms using the second value. Detaching before
        // attaching keeps one handler however often the setter runs.
        set
        {
			Debug.WriteLine($"Filter {value}");
            _filter = value;
            _filterTimer.Stop();
            _filterTimer.Elapsed -= _filterTimer_Elapsed;
            _filterTimer.Elapsed += _filterTimer_Elapsed;
            _filterTimer.AutoReset = false;
            _filterTimer.Start();
        }
    }

    private void _filterTimer_Elapsed(object? sender, ElapsedEventArgs e)
    {
        // Cancels any pending scroll-triggered request update, since the item source is about to
        // be replaced.
        _scrollTimer.Stop();

        if (!MainThread.IsMainThread)
        {

            MainThread.BeginInvokeOnMainThread(() =>
            {
                lv.ItemsSource = New(_filter);
            });
        }
        else
        {
            lv.ItemsSource = New(_filter);
        }
    }

    private void _scrollTimer_Elapsed(object? sender, ElapsedEventArgs e)
    {
        _scrollTimer.Stop();
        UpdateRequests();
    }

    /// <summary>
    /// Only arms or stops the scroll timer: true schedules one UpdateRequests 100 ms later, false
    /// cancels a pending one.
    /// </summary>
    public bool UpdateOnlyVisible
    {
        set
        {
            if (value)
            {
                _scrollTimer.Stop();
                _scrollTimer.Elapsed -= _scrollTimer_Elapsed;
                _scrollTimer.Elapsed += _scrollTimer_Elapsed;
                _scrollTimer.AutoReset = false;
                _scrollTimer.Start();
            }
            else
            {
                _scrollTimer.Stop();
            }
        }
    }

    private BaseViewModel? vm;
    private CollectionViewHandler? handler;

    /// <summary>
    /// Runs once; later loads see a non-null vm and skip it. The list gets its unfiltered source
    /// before the handler is created, and both delegates are attached before vm is published, so
    /// the navigation loop never subscribes against a half-built page.
    /// </summary>
    private void InitializeModels()
    {
        if (vm == null)
        {
            var _vm = new BaseViewModel();
            ModelsCollection = new SmartCollection<LiveDataBaseModel>(_vm);
            lv.ItemsSource = New();
            handler = new CollectionViewHandler(_vm, lv);
            _vm.SendRequestsDelegate += HandleRequests;
            _vm.SendRequestsDelegate += AddRequestsDelegate;

            vm = _vm;
        }
    }

    private void PerformScrolledAction()
    {
        _scrollTimer.Stop();
        _scrollTimer.Elapsed -= _scrollTimer_Elapsed;
        _scrollTimer.Elapsed += _scrollTimer_Elapsed;
        _scrollTimer.AutoReset = false;
        _scrollTimer.Start();
    }

    /// <summary>
    /// Every scroll event restarts the 100 ms timer, so the request set is rebuilt only after
    /// scrolling pauses.
    /// </summary>
    private void lv_Scrolled(object? sender, ItemsViewScrolledEventArgs e)
    {
        if (!MainThread.IsMainThread)
        {
            MainThread.BeginInvokeOnMainThread(PerformScrolledAction);
        }
        else
        {
            PerformScrolledAction();
        }
    }

    /// <summary>
    /// FramesByDataIndex gives indices into Shown for the rows on screen, and their PIDs become the
    /// new request set. It reads the list view, so it must run on the main thread.
    /// </summary>
    private void UpdateRequests()
    {
        if (!MainThread.IsMainThread)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                AddRequests(lv.FramesByDataIndex().Select(i => Shown[i].Pid).ToList());
            });
        }
        else
        {
            AddRequests(lv.FramesByDataIndex().Select(i => Shown[i].Pid).ToList());
        }
    }

    private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {
        SearchMode = !SearchMode;
        if (SearchMode)
        {
            searchBar.Focus();
        }
    }

    private void searchBar_Completed(object? sender, EventArgs e)
    {
        Filter = searchBar.Text;
    }

    private void Grid_Loaded(object? sender, EventArgs e)
    {
        InitializeModels();
    }

    private void AddRequestsDelegate(List<OBDRequest> requests)
    {
        // A local copy keeps the null check and the loop on the same instance; responses that
        // arrive before the models exist are ignored.
        var vm = this.vm;
        if (vm == null)
        {
            return;
        }

        // Each request gets its own dispatch, so the counter is only changed on the main thread.
        foreach (var request in requests)
        {
            if (!MainThread.IsMainThread)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ModelsCollection.IncrementIterationCounter(request);
                });
            }
            else
            {
                ModelsCollection.IncrementIterationCounter(request);
            }
        }
    }

    /// <summary>
    /// Builds one Module element per request in the OBD service snapshot, each with a Request and a
    /// Response child, and hands the XML text to the share sheet.
    /// </summary>
    private async void ExportSnapshotAsText()
    {
        var reqs = App.OBDService.CreateRequestsSnapshot();
        var xdocument = XDocument.Parse("<LiveData/>");
        var xLiveData = xdocument.Element("LiveData");

        foreach (var pinfo in reqs)
        {
            // Protocol and Priority use their display names when the lookup tables contain them,
            // otherwise the raw value. Null strings become empty attributes. LastResponseParsed
            // takes the PID's Value_ToString when the PID is a MasterPID, takes parsed when there
            // is no PID, and is empty otherwise.
            xLiveData.Add(new XElement("Module",
                new XElement("Request",
                    new XAttribute("Protocol", OBDConsts.ProtocolNames.ContainsKey(pinfo.Original.Protocol)
                    ? OBDConsts.ProtocolNames[pinfo.Original.Protocol]
                    : (object)pinfo.Original.Protocol ?? string.Empty),
                    new XAttribute("Priority", OBDConsts.PriorityNames.ContainsKey(pinfo.Original.Priority)
                    ? OBDConsts.PriorityNames[pinfo.Original.Priority]
                    : pinfo.Original.Priority),
                    new XAttribute("HEADER", pinfo.Original.HEADER ?? string.Empty),
                    new XAttribute("TxID", pinfo.Original.TxID ?? string.Empty),
                    new XAttribute("RxID", pinfo.Original.RxID ?? string.Empty),
                    new XAttribute("DeviceAddress", pinfo.Original.DeviceAddress ?? string.Empty),
                    new XAttribute("CurrentRequest", pinfo.Value.RequestHex.ToStringRepresentation()),
                    new XAttribute("LastResponse", pinfo.Value.LastResponseHex.ToStringRepresentation()),
                    new XAttribute("LastResponseParsed", (pinfo.Original.PID != null ? (pinfo.Original.PID as MasterPID)?.Value_ToString() : pinfo.Original.parsed?.ToString()) ?? string.Empty),
                    new XAttribute("Time", pinfo.Value.TimeLastResponse),
                    new XAttribute("Count", pinfo.Value.IterationCounter),
                    new XAttribute("Save", pinfo.Value.Save)),
                new XElement("Response",
                    new XAttribute("Bytes", pinfo.Value.Responses.ToStringRepresentation()),
                    new XAttribute("ExpectedBytes", pinfo.Value.ExpectedBytes ?? string.Empty),
                    new XAttribute("Header", pinfo.Value.LastResponseHeader ?? string.Empty),
                    new XAttribute("Flags", pinfo.Value.LastResponseFlags.ToSeparatedString(";")))
                ));
        }

        // A failure from the share request is shown to the user as the exception text instead of
        // escaping the async void method.
        try
        {
            await Share.Default.RequestAsync(new ShareTextRequest
            {
                Text = xdocument.ToString(),
                Title = Localization.Resources.ResourceDesigner.OBD_INFO
            });
        }
        catch (Exception e)
        {
            MessagingService.MessageBox(e.ToString(), Localization.Resources.ResourceDesigner.OBD_INFO);
        }
    }
}
