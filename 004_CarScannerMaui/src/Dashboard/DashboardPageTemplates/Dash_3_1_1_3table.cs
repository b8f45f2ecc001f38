using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// This shares DashboardTypes.Table with Dash_2_1_1_2table. ItemsCount (8 versus 6) tells the
    /// two apart.
    /// </summary>
    public class Dash_3_1_1_3table : BaseDashboardPage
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
                return Constants.DASH_3_1_1_3_LIST_TOP_JPG;
            }
        }

        public override int ItemsCount
        {
            get
            {
                return 8;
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

        public Dash_3_1_1_3table() : base()
        {
        }
    }
}
