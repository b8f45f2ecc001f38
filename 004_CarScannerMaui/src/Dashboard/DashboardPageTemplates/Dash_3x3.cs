using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// This shares Vertical3x3 and an ItemsCount of 9 with Dash_3_1_2_3; a saved page names its layout
    /// class (DashboardPageModel.Template) to tell the two apart.
    /// </summary>
    internal class Dash_3x3 : BaseDashboardPage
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
            SetUniformGrid(3, 3);
        }

        protected override void RotateHorizontal()
        {
            SetUniformGrid(3, 3);
        }

        public Dash_3x3() : base()
        {
        }
    }
}
