using System.Collections.ObjectModel;
using System.Text.Json.Serialization;
using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Popups;

namespace CarScannerMaui.Dashboard;

public partial class PageListPopup : ContentView
{
	public PageListPopup(ObservableCollection<BaseDashboardPage> pages)
	{
		InitializeComponent();

        this.Loaded += PageListPopup_Loaded;

    }

    /// <summary>
    /// Rebuilt on every Loaded, so the list reflects the dashboard's current pages. Order: divider,
    /// one entry per page, divider, then the add-page entry last.
    /// </summary>
    private void PageListPopup_Loaded(object? sender, EventArgs e)
    {
        List<PageViewDataModel> pageViewDataModels = [];

        //add divider to collectionview items sourace
        pageViewDataModels.Add(new PageViewDataModel
        {
            PageName = PageViewDataModel.DIVIDER_PAGE_NAME
        });

        foreach (var page in AppShell.Current.CurrentDashboard.Pages)
        {
            pageViewDataModels.Add(new PageViewDataModel()
            {
                Page = page,
                PageName = page.PageName
            });
        }

        //add divider to collectionview items sourace
        pageViewDataModels.Add(new PageViewDataModel
        {
            PageName = PageViewDataModel.DIVIDER_PAGE_NAME
        });

        //add page to collectionview items sourace
        pageViewDataModels.Add(new PageViewDataModel
        {
            PageName = PageViewDataModel.ADD_PAGE_PAGE_NAME
        });

        // A plain List does not report later changes, so the items stay as built here until the
        // next load.
        collectionView.ItemsSource = pageViewDataModels;

    }

    private void CollectionView_ReorderCompleted(object? sender, EventArgs e)
    {

    }

    /// <summary>
    /// Any tap on this recognizer closes the popup, as the close button does.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {
        AppShell.Current.HidePopup();
    }

    private void btnClose_Tapped(object? sender, EventArgs e)
    {
        AppShell.Current.HidePopup();
    }
}
