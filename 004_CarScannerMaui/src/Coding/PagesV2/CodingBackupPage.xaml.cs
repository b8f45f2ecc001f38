using CarScannerMaui.Coding.PagesV2;
using Syncfusion.Maui.Toolkit.NavigationDrawer;

namespace CarScannerMaui.Coding.PagesV2;

public partial class CodingBackupPage : ContentPage
{
    /// <summary>
    /// InitializeComponent must run before any named XAML element on the page is accessed.
    /// </summary>
    public CodingBackupPage()
    {
        InitializeComponent();
    }

    void btnShowLog_Tapped(object sender, EventArgs e)
    {
    }

    private void btnShowHide_Tapped(object sender, EventArgs e)
    {
    }

    private void ContentPage_Loaded(object sender, EventArgs e)
    {
    }

    private void item_Tapped(object sender, TappedEventArgs e)
    {
    }

    void UpdateRestoreButton()
    {
    }

    void btnRestore_Tapped(object sender, EventArgs e)
    {
    }
}
