using CarScannerMaui.Dashboard.DashboardPageTemplates;

namespace CarScannerMaui.Dashboard;

/// <summary>One entry of the page list: a dashboard page, a divider or the add-page entry.</summary>
public class PageViewDataModel
{
    public const string DIVIDER_PAGE_NAME = "──────";
    public const string ADD_PAGE_PAGE_NAME = "+";

    public BaseDashboardPage? Page { get; set; }

    public string PageName { get; set; } = "";
}
