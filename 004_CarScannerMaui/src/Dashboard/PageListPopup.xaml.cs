using System.Collections.ObjectModel;
using CarScannerMaui.Dashboard.DashboardPageTemplates;

namespace CarScannerMaui.Dashboard;

public partial class PageListPopup : ContentView
{
	private readonly ObservableCollection<BaseDashboardPage> pages;

	public PageListPopup(ObservableCollection<BaseDashboardPage> pages)
	{
		InitializeComponent();
		this.pages = pages;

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

        foreach (var page in pages)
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

    /// <summary>The dashboard's pages take the order of the page entries in the list (dividers and the add entry skipped).</summary>
    private void CollectionView_ReorderCompleted(object? sender, EventArgs e)
    {
        var order = ((IEnumerable<PageViewDataModel>)collectionView.ItemsSource).Where(m => m.Page != null).Select(m => m.Page!).ToList();
        for (int i = 0; i < order.Count; i++)
        {
            int from = pages.IndexOf(order[i]);
            if (from != i)
                pages.Move(from, i);
            order[i].PageIndex = i;
        }
    }

    /// <summary>The add entry adds a page (four tiles) at the end of the list; a page's entry asks whether to delete that page (the last page stays).</summary>
    private async void PageName_Tapped(object? sender, TappedEventArgs e)
    {
        if ((sender as BindableObject)?.BindingContext is PageViewDataModel { Page: { } tapped })
        {
            if (pages.Count > 1 && Parent is Page host
                && await host.DisplayAlertAsync(tapped.PageName, Localization.GetTranslation("Dashboard_DeletePageQuestion"), Localization.GetTranslation("Yes"), Localization.GetTranslation("Cancel")))
                DeletePage(tapped);
            return;
        }
        if ((sender as BindableObject)?.BindingContext is not PageViewDataModel { PageName: PageViewDataModel.ADD_PAGE_PAGE_NAME })
            return;
        var page = new Dash_4table { PageIndex = pages.Count };
        pages.Add(page);
        PageListPopup_Loaded(this, EventArgs.Empty);
    }

    /// <summary>Removes the page (the last page stays) and renumbers the others.</summary>
    private void DeletePage(BaseDashboardPage page)
    {
        if (pages.Count < 2 || !pages.Remove(page))
            return;
        for (int i = 0; i < pages.Count; i++)
            pages[i].PageIndex = i;
        PageListPopup_Loaded(this, EventArgs.Empty);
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
