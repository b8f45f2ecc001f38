/*
 * Layout of five tiles with one big tile, whose landscape form is written out by hand rather than
 * transposed from portrait.
 */
using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// One big tile on top and four small ones (Dash_1big2small, with two small ones, is BigTop).
    /// </summary>
    public class Dash_1big4small_top : BaseDashboardPage
    {
        public override DashboardTypes DashboardType
        {
            get
            {
                return DashboardTypes.BigTopFive;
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

        protected override void RotateVertical()
        {
            // Portrait is 3 rows × 2 columns: tile 0 spans row 0, and tiles 1–4 fill the 2×2 block
            // below it row by row.
            SetRowsAndColumns(3, 2);
            SetItemPosition(0, 0, 0, 1, 2);
            SetItemPosition(1, 1, 0);
            SetItemPosition(2, 1, 1);
            SetItemPosition(3, 2, 0);
            SetItemPosition(4, 2, 1);
        }

        protected override void RotateHorizontal()
        {
            // Landscape is 2 rows × 3 columns with tile 0 spanning column 0. Tiles 1–4 fill the
            // rest row by row, so tile 2 sits at row 0, column 2, where a transpose would put it
            // at row 1, column 1.
            SetRowsAndColumns(2, 3);
            SetItemPosition(0, 0, 0, 2, 1);
            SetItemPosition(1, 0, 1);
            SetItemPosition(2, 0, 2);
            SetItemPosition(3, 1, 1);
            SetItemPosition(4, 1, 2);
        }

        public Dash_1big4small_top() : base()
        {
        }
    }
}
