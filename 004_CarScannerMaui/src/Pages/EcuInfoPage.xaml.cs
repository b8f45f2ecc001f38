/*
 * Page that starts an asynchronous load of its content when navigated to and forces a garbage
 * collection when the user navigates away.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.DTCv2;
using CarScannerMaui.ECUModels;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;


namespace CarScannerMaui.Pages;

public partial class EcuInfoPage : AutoAdjustableContentPage
{
	/// <summary>
	/// Created once per page instance; every navigation passes the same token to LoadAsync.
	/// </summary>
	private CancellationTokenSource _cts = new CancellationTokenSource();


    public EcuInfoPage()
	{
		InitializeComponent();
	}



    #region >>---> Navigation events <---<<

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // The task is discarded, so navigation does not wait for the load and its exceptions are
        // not observed here.
        _ = LoadAsync(_cts.Token);
    }

    protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
    {
        base.OnNavigatingFrom(args);
        GC.Collect();
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
    }
    #endregion

    #region >>---> Methods invoked by tap events <---<<

    private void ecuItem_Tapped(object sender, TappedEventArgs e)
    {
        if (sender is CheckBox cb)
        {
            IECU ecuInfo = (IECU)cb.BindingContext;
        }
    }


    private void LabelBadDTCTapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
    }
    #endregion
}
