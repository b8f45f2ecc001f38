using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.ViewModels
{
    /// <summary>What a dashboard tile reads of one of its sensors: the data source with its running statistics, the line colour, a name.</summary>
    public partial class LiveDataChartModelV2
    {
        public DashboardItemDataSource DataSourceModel { get; set; } = new();

        public Brush ChartColor => new SolidColorBrush(ItemColor);

        public string InstanceName => Name;
    }
}
