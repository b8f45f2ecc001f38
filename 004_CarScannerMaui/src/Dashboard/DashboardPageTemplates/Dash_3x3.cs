/*
 * Nine equal tiles in three rows of three, the same in both orientations.
 */
using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// A plain 3×3 table of nine tiles (Dash_3_1_2_3, the other nine-tile layout, is Vertical3x3).
    /// </summary>
    internal class Dash_3x3 : BaseDashboardPage
    {
        public override DashboardTypes DashboardType
        {
            get
            {
                return DashboardTypes.ThreeX3;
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

        protected override void RotateVertical()
        {
            // Filled row by row: tile 5 goes to row 5 / 3 = 1 and column 5 % 3 = 2.
            SetUniformGrid(3, 3);
        }

        protected override void RotateHorizontal()
        {
            // The same grid as portrait, so rotating rebuilds identical positions.
            SetUniformGrid(3, 3);
        }

        public Dash_3x3() : base()
        {
        }
    }
}
