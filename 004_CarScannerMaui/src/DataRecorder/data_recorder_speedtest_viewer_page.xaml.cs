/*
 * A query-attributable content page whose constructor loads its XAML layout, and whose navigation
 * and size overrides defer to the AutoAdjustableContentPage base class.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Settings;

using Syncfusion.Maui.Toolkit.Charts;


using static CarScannerMaui.DataRecorder.SeparateChartControl;

namespace CarScannerMaui.DataRecorder;

public partial class DataRecorderSpeedTestViewerPage : AutoAdjustableContentPage, IQueryAttributable
{
    public DataRecorderSpeedTestViewerPage()
    {
        InitializeComponent();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue(nameof(IDataRecordContainer), out var rec))
        {

        }
        else if (query.TryGetValue("filename", out var fname))
        {

        }
        if (query.TryGetValue("filename_safe", out var fname_safe))
        {

        }
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
    }

    /// <summary>
    /// Only forwards to the base page, so this page reacts to size and orientation changes just as
    /// the base class does.
    /// </summary>
    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
    }
}
