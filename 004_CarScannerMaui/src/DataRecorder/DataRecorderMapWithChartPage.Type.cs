using CarScannerMaui.Controls;

namespace CarScannerMaui.DataRecorder;

/// <summary>
/// The map-with-chart page's class declaration. The page itself (its XAML and
/// data_recorder_map_with_chart_page.xaml.cs, the other half of this class) joins the build with
/// the data recorder; until then the Android head's crash filter can already recognise the page.
/// </summary>
public partial class DataRecorderMapWithChartPage : AutoAdjustableContentPage
{
}
