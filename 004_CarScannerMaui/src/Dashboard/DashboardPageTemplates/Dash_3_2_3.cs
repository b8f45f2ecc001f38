using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// This is the only template shown that returns Horizontal3x3.
    /// </summary>
    internal class Dash_3_2_3 : BaseDashboardPage
    {
        public override DashboardTypes DashboardType
        {
            get
            {
                return DashboardTypes.Horizontal3x3;
            }
        }

        public override string PreviewFile
        {
            get
            {
                return Constants.DASH_3HORIZONTAL_JPG;
            }
        }

        public override int ItemsCount
        {
            get
            {
                return 9;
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

        public Dash_3_2_3() : base()
        {
        }
    }
}
