/*
 * Layout of three tiles: in portrait one tile fills the top row and two share the bottom row, and
 * landscape is that arrangement transposed.
 */
using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// One big tile and two small ones (Dash_1big4small_top, with four small ones, is BigTopFive).
    /// </summary>
    public class Dash_1big2small : BaseDashboardPage
    {
        public Dash_1big2small() : base()
        {
            // Gives the grid its 2×2 definitions at construction; RotateVertical sets the same
            // grid again.
            SetRowsAndColumns(2, 2);
        }

        public override DashboardTypes DashboardType
        {
            get
            {
                return DashboardTypes.BigTop;
            }
        }

        protected override void RotateVertical()
        {
            SetRowsAndColumns(2, 2);
            // Tile 0 spans both columns of row 0.
            SetItemPosition(0, 0, 0, 1, 2);
            SetItemPosition(1, 1, 0);
            SetItemPosition(2, 1, 1);
        }

        protected override void RotateHorizontal()
        {
            // Traced: tile 0 fills column 0 across both rows, tile 1 moves to row 0, column 1, and
            // tile 2 stays at row 1, column 1.
            SetTransposedVertical();
        }

        public override string PreviewFile
        {
            get
            {
                return Constants.DASH_SPLIT_JPG;
            }
        }

        public override int ItemsCount
        {
            get
            {
                return 3;
            }
        }
    }
}
