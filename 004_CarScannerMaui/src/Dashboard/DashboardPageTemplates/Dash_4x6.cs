/*
 * Defines a twenty-four-item dashboard page on a uniform grid whose two dimensions, 6 and 4, swap
 * places between orientations.
 */
namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

internal class Dash_4x6 : BaseDashboardPage
{
    public override DashboardTypes DashboardType => DashboardTypes.FourX6;

    public override string PreviewFile => "Dash_4x6.png";

    /// <summary>
    /// Matches the grid's cell count: 6 × 4 = 24.
    /// </summary>
    public override int ItemsCount => 24;

    protected override void RotateVertical()
    {
        SetUniformGrid(6, 4);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(4, 6);
    }

    public Dash_4x6() : base()
    {
    }
}
