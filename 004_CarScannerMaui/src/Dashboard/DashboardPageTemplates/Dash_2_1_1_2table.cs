/*
 * Six-tile table: portrait has pairs in the first and last rows with two full-width tiles between
 * them, and landscape is that arrangement transposed.
 */
using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// A 2-1-1-2 table of six tiles (Dash_3_1_1_3table, with eight, is Eighttable).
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

        protected override void RotateVertical()
        {
            // 4 rows × 2 columns in portrait.
            SetRowsAndColumns(4, 2);
            SetItemPosition(0, 0, 0);
            SetItemPosition(1, 0, 1);
            // Tiles 2 and 3 each span both columns, giving the 2-1-1-2 rows.
            SetItemPosition(2, 1, 0, 1, 2);
            SetItemPosition(3, 2, 0, 1, 2);
            SetItemPosition(4, 3, 0);
            SetItemPosition(5, 3, 1);
        }

        protected override void RotateHorizontal()
        {
            // Landscape becomes 2 rows × 4 columns: tiles 0 and 1 stack in column 0, tiles 2 and 3
            // fill columns 1 and 2 across both rows, and tiles 4 and 5 stack in column 3.
            SetTransposedVertical();
        }

        public Dash_2_1_1_2table() : base()
        {
        }
    }
}
