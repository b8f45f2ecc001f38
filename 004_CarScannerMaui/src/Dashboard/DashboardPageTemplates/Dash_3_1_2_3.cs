/*
 * Nine-tile layout of rows holding three, one, two and three tiles, built on a six-column grid so
 * that every row's tiles share its width evenly; landscape is that arrangement transposed.
 */
using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates
{
    /// <summary>
    /// A 3-1-2-3 arrangement of nine tiles (Dash_3x3, the other nine-tile layout, is ThreeX3).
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

        protected override void RotateVertical()
        {
            // Six columns divide evenly by 3, 2 and 1: a third spans 2 columns, a half spans 3 and
            // a full row spans 6.
            SetRowsAndColumns(4, 6);
            SetItemPosition(0, 0, 0, 1, 2);
            SetItemPosition(1, 0, 2, 1, 2);
            SetItemPosition(2, 0, 4, 1, 2);
            // Tile 3 spans all six columns of row 1.
            SetItemPosition(3, 1, 0, 1, 6);
            // Tiles 4 and 5 each take half of row 2, three columns apiece.
            SetItemPosition(4, 2, 0, 1, 3);
            SetItemPosition(5, 2, 3, 1, 3);
            SetItemPosition(6, 3, 0, 1, 2);
            SetItemPosition(7, 3, 2, 1, 2);
            SetItemPosition(8, 3, 4, 1, 2);
        }

        protected override void RotateHorizontal()
        {
            // Landscape becomes 6 rows × 4 columns, with each tile's column span turned into a row
            // span.
            SetTransposedVertical();
        }

        public Dash_3_1_2_3() : base()
        {
        }
    }
}
