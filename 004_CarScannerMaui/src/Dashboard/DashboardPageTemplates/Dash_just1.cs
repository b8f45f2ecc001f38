/*
 * Defines a dashboard page that holds a single item in a 1 by 1 uniform grid, so its layout is the
 * same in either orientation.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard;

using Microsoft.Maui.Layouts;


namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

public class Dash_just1 : BaseDashboardPage
{
    public Dash_just1() : base()
    {
    }

    public override DashboardTypes DashboardType => DashboardTypes.just1;

    protected override void RotateVertical()
    {
        SetUniformGrid(1, 1);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(1, 1);
    }

    /// <summary>
    /// One item, matching the grid's single cell.
    /// </summary>
    public override int ItemsCount => 1;

    public override string PreviewFile => "Dash_just1.png";
}
