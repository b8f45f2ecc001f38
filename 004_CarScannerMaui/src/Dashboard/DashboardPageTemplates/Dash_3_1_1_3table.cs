/*
 * Eight-tile table: portrait has three tiles in the top and bottom rows with two full-width tiles
 * between them, and landscape is that arrangement transposed.
 */
using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// A 3-1-1-3 table of eight tiles (Dash_2_1_1_2table, with six, is Table).
    /// </summary>
    public class Dash_3_1_1_3table : BaseDashboardPage
    {
        public override DashboardTypes DashboardType
        {
            get
            {
                return DashboardTypes.Eighttable;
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

        protected override void RotateVertical()
        {
            // 4 rows × 3 columns in portrait.
            SetRowsAndColumns(4, 3);
            SetItemPosition(0, 0, 0);
            SetItemPosition(1, 0, 1);
            SetItemPosition(2, 0, 2);
            // Tiles 3 and 4 each span all three columns.
            SetItemPosition(3, 1, 0, 1, 3);
            SetItemPosition(4, 2, 0, 1, 3);
            SetItemPosition(5, 3, 0);
            SetItemPosition(6, 3, 1);
            SetItemPosition(7, 3, 2);
        }

        protected override void RotateHorizontal()
        {
            // Landscape becomes 3 rows × 4 columns: tiles 0–2 stack in column 0, tiles 3 and 4
            // fill columns 1 and 2 from top to bottom, and tiles 5–7 stack in column 3.
            SetTransposedVertical();
        }

        public Dash_3_1_1_3table() : base()
        {
        }
    }
}
