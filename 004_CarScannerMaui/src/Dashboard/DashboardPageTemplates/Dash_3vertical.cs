/*
 * Three equal tiles, stacked in one column in portrait and placed side by side in one row in
 * landscape.
 */
using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    public class Dash_3vertical : BaseDashboardPage
    {
        public Dash_3vertical() : base()
        {
        }

        public override DashboardTypes DashboardType
        {
            get
            {
                return DashboardTypes.ThreeVertical;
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
                return 3;
            }
        }

        protected override void RotateVertical()
        {
            // One column: tile i sits at row i, so tile 2 is at row 2, column 0.
            SetUniformGrid(3, 1);
        }

        protected override void RotateHorizontal()
        {
            // One row: tile i sits at column i, so tile 2 is at row 0, column 2.
            SetUniformGrid(1, 3);
        }
    }
}
