/*
 * Holds the descriptive data for one dashboard page: a title, a preview file and a dashboard type,
 * which can be set through the constructor or the properties.
 */
namespace CarScannerMaui.Dashboard.ProxySettings
{
    public class DescriptionPage
    {
        string _title;
        string _previewFile;
        DashboardTypes _dashboardType;
        private int _PlacesCount;

        /// <summary>
        /// Leaves both strings null and the dashboard type at its enum default until the properties
        /// are assigned.
        /// </summary>
        public DescriptionPage()
        {

        }

        public DescriptionPage(string Title, string PreviewFile, DashboardTypes DashboardType)
        {
            this.Title = Title;
            this.PreviewFile = PreviewFile;
            this.DashboardType = DashboardType;
        }

        public string PreviewFile { get => _previewFile; set => _previewFile = value; }
        public string Title { get => _title; set => _title = value; }
        public DashboardTypes DashboardType { get => _dashboardType; set => _dashboardType = value; }
        /// <summary>
        /// Read-only, and nothing shown here assigns _PlacesCount, so it returns whatever that
        /// field holds (0 by default).
        /// </summary>
        public int PlacesCount { get { return _PlacesCount; } }
    }
}
