using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// This shares DashboardTypes.BigTop with Dash_1big2small. ItemsCount (5 versus 3) tells the
    /// two apart.
    /// </summary>
    public class Dash_1big4small_top : BaseDashboardPage
    {
        public override DashboardTypes DashboardType
        {
            get
            {
                return DashboardTypes.BigTop;
            }
        }

        public override string PreviewFile
        {
            get
            {
                return Constants.DASH_1BIG4SMALL_TOP_JPG;
            }
        }

        public override int ItemsCount
        {
            get
            {
                return 5;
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

        public Dash_1big4small_top() : base()
        {
        }
    }
}
