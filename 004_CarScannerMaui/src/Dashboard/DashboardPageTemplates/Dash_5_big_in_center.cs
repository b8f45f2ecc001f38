/*
 * Defines a five-item dashboard page in which one item covers the whole middle line of a
 * three-by-two grid, between two pairs of single-cell items.
 */
namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

public class Dash_5_big_in_center : BaseDashboardPage
{

    public Dash_5_big_in_center() : base()
    {
    }
    public override DashboardTypes DashboardType => DashboardTypes.Five_big_in_center;


    public override string PreviewFile => "Dash_5_big_in_center.png";


    public override int ItemsCount => 5;

    protected override void RotateVertical()
    {
        SetRowsAndColumns(3, 2);
        SetItemPosition(0, 0, 0);
        SetItemPosition(1, 0, 1);
        // Cell (1,1) is never given to another item. The two extra arguments let item 2 cover the
        // whole middle line, so five items fill all 3 × 2 = 6 cells.
        SetItemPosition(2, 1, 0, 1, 2);
        SetItemPosition(3, 2, 0);
        SetItemPosition(4, 2, 1);
    }

    protected override void RotateHorizontal()
    {
        SetTransposedVertical();
    }
}
