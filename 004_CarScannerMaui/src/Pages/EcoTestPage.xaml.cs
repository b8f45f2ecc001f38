/*
 * Shows ECU test results in two titled groups bound to the collection view cv, fed by
 * extendedAdapter. Each arrival on the page rebuilds the groups, subscribes to the adapter's
 * DataChanged and the two PID ValueChanged events, and gives ConnectedDevice a delegate that
 * forwards request lists to the adapter. Each event refills its group on the main thread by
 * clearing and re-adding the adapter's tests. Leaving detaches the PID handlers and clears the
 * delegate.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.Settings;
using Microsoft.Maui.Controls.Shapes;
using Path = Microsoft.Maui.Controls.Shapes.Path;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CarScannerMaui.Pages;

public partial class EcoTestPage : AutoAdjustableContentPage
{
    #region >>---> Embedded classes <---<<

    /// <summary>
    /// The Title setter raises PropertyChanged, so a bound group header updates when a title is
    /// assigned after creation.
    /// </summary>
    public class TestGroup : ObservableCollection<ECUTest>
    {
        public string Title
        {
            get;
            set
            {
                field = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Title)));
            }
        }
    }


    #endregion	

    public ObservableCollection<TestGroup> Groups { get; private set; } = new();

    /// <summary>
    /// Assigning a group also sets its localized title, which is how the fresh groups made in Init
    /// get their headers.
    /// </summary>
    private TestGroup TestsSinceDTC
    {
        get;
        set
        {
            field = value;
            value.Title = Localization.Resources.GrpSinceDTC;
        }
    }

    private TestGroup TestsCurrentCycle
    {
        get;
        set
        {
            field = value;
            value.Title = Localization.Resources.GrpCurrentCycle;
        }
    }

    public EcoTestPage()
    {
        InitializeComponent();
        eot.InvertBottomTopBarColors = true;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        Init();
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);
        DetachSubscriptions();
        ConnectedDevice.RequestsDelegate = null; // stops the polling Init started
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
    }

   
    private void Init()
    {
        // Groups is replaced without a change notification, so ItemsSource is set explicitly to
        // the new collection.
        TestsSinceDTC = new TestGroup();
        TestsCurrentCycle = new TestGroup();
        Groups = [];
        Groups.Add(TestsSinceDTC);
        Groups.Add(TestsCurrentCycle);
        cv.ItemsSource = Groups;

        // Removing first keeps repeated visits from attaching the handler twice; removing a
        // handler that is not attached does nothing.
        extendedAdapter.DataChanged -= ExtendedAdapter_DataChanged;
        extendedAdapter.DataChanged += ExtendedAdapter_DataChanged;
        AttachSubscriptions();
        ConnectedDevice.RequestsDelegate = UpdateRequestsDelegate;

        // Fills both groups from the adapter's current data at once instead of waiting for the
        // first event.
        UpdateGroup(TestsSinceDTC, extendedAdapter.TestsSinceDTC);
        UpdateGroup(TestsCurrentCycle, extendedAdapter.TestsCurrentCycle);
    }

    private void AttachSubscriptions()
    {
        if (extendedAdapter.PIDs_CurrentCycle is not null)
            extendedAdapter.PIDs_CurrentCycle.ValueChanged += PidCurrentCycle_ValueChanged;

        if (extendedAdapter.PIDs_SinceDTC is not null)
            extendedAdapter.PIDs_SinceDTC.ValueChanged += PidSinceDTC_ValueChanged;
    }

    private void DetachSubscriptions()
    {
        if (extendedAdapter.PIDs_CurrentCycle is not null)
            extendedAdapter.PIDs_CurrentCycle.ValueChanged -= PidCurrentCycle_ValueChanged;

        if (extendedAdapter.PIDs_SinceDTC is not null)
            extendedAdapter.PIDs_SinceDTC.ValueChanged -= PidSinceDTC_ValueChanged;
    }

    private void ExtendedAdapter_DataChanged(object sender, EventArgs e)
    {
        // Handlers marshal to the main thread because the groups are bound to cv; DataChanged
        // refreshes both groups, each PID event only its own.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            UpdateGroup(TestsSinceDTC, extendedAdapter.TestsSinceDTC);
            UpdateGroup(TestsCurrentCycle, extendedAdapter.TestsCurrentCycle);
        });
    }

    private void PidCurrentCycle_ValueChanged(object sender, PID e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            UpdateGroup(TestsCurrentCycle, extendedAdapter.TestsCurrentCycle);
        });
    }

    private void PidSinceDTC_ValueChanged(object sender, PID e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            UpdateGroup(TestsSinceDTC, extendedAdapter.TestsSinceDTC);
        });
    }

    /// <summary>
    /// Clears then re-adds, so the view sees a reset followed by one add per test; an empty
    /// sequence leaves the group empty.
    /// </summary>
    static void UpdateGroup(TestGroup group, IEnumerable<ECUTest> tests)
    {
        group.Clear();
        foreach (var pid in tests)
            group.Add(pid);
    }

    void UpdateRequestsDelegate(List<OBDRequest> requests)
    {
        extendedAdapter.UpdateRequests(requests);
    }
}
