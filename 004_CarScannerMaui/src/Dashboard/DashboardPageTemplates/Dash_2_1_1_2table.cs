using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// This shares DashboardTypes.Table with Dash_3_1_1_3table. ItemsCount (6 versus 8) tells the
    /// two apart.
    /// </summary>
    public class Dash_2_1_1_2table : BaseDashboardPage
    {
        public override DashboardTypes DashboardType
        {
            get
            {
                return DashboardTypes.Table;
            }
        }

        public override string PreviewFile
        {
            get
            {
                return Constants.DASH_2_1_1_2_LIST_TOP_JPG;
            }
        }

        public override int ItemsCount
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// Both orientations are overridden here, as in every template.
        /// </summary>
        protected override void RotateVertical()
        {
        }

        protected override void RotateHorizontal()
        {
        }

        public Dash_2_1_1_2table() : base()
        {
        }
    }
}
