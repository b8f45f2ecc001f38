/*
 * Eight-tile layout of rows holding three, two and three tiles on a six-column grid, so thirds and
 * halves both fit evenly; landscape is that arrangement transposed.
 */
using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// This is the only template shown that returns Horizontal3x3: three tiles, two, three.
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
                return 8;
            }
        }

        protected override void RotateVertical()
        {
            // 3 rows × 6 columns in portrait: each of tiles 0–2 and 5–7 spans 2 columns, and tiles
            // 3 and 4 span 3 columns each.
            SetRowsAndColumns(3, 6);
            SetItemPosition(0, 0, 0, 1, 2);
            SetItemPosition(1, 0, 2, 1, 2);
            SetItemPosition(2, 0, 4, 1, 2);
            // Tiles 3 and 4 split row 1 in half.
            SetItemPosition(3, 1, 0, 1, 3);
            SetItemPosition(4, 1, 3, 1, 3);
            SetItemPosition(5, 2, 0, 1, 2);
            SetItemPosition(6, 2, 2, 1, 2);
            SetItemPosition(7, 2, 4, 1, 2);
        }

        protected override void RotateHorizontal()
        {
            // Landscape becomes 6 rows × 3 columns: tile 3 fills rows 0–2 of column 1, and tile 4
            // fills rows 3–5.
            SetTransposedVertical();
        }

        public Dash_3_2_3() : base()
        {
        }
    }
}
