using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// This shares Vertical3x3 and an ItemsCount of 9 with Dash_3x3, so neither member
    /// distinguishes the two.
    /// </summary>
    internal class Dash_3_1_2_3 : BaseDashboardPage
    {
        public override DashboardTypes DashboardType
        {
            get
            {
                return DashboardTypes.Vertical3x3;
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

        public Dash_3_1_2_3() : base()
        {
        }
    }
}
