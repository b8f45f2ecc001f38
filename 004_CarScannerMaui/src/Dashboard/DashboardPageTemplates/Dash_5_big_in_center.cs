namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

public class Dash_5_big_in_center : BaseDashboardPage
{

    public Dash_5_big_in_center() : base()
    {
    }
    public override DashboardTypes DashboardType => DashboardTypes.Five_big_in_center;


    public override string PreviewFile => "Dash_5_big_in_center.png";


    /// <summary>
    /// Five gauge slots in total for this layout; keep in step with Five_big_in_center.
    /// </summary>
    public override int ItemsCount => 5;

    protected override void RotateVertical()
    {
    }

    protected override void RotateHorizontal()
    {
    }
}
