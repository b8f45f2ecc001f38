/*
 * Shows freeze-frame data bound to a view model from the scanner service, and asks that service on
 * a background thread for a frame with offset 0, +1 or -1.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Pages;

public partial class FreezeFramePage : AutoAdjustableContentPage
{
    public FreezeFramePage()
    {
        InitializeComponent();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // A null binding context marks the first visit. The guard keeps later navigations from
        // adding more Clicked handlers, which would fire several loads per tap.
        if (BindingContext == null)
        {
            Model = CarScannerService.FreezeFrame;
            btnNext.Clicked += (_, _) => Next_Clicked();
            btnPrev.Clicked += (_, _) => Prev_Clicked();
        }
        LoadFF(0);
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

    }

    private void Next_Clicked() => LoadFF(1);

    private void Prev_Clicked() => LoadFF(-1);

    public FreezeFrameViewModel Model
    {
        set => BindingContext = value;
    }

    /// <summary>
    /// GetFF runs on the thread pool and is not awaited, and any exception it throws is caught and
    /// dropped.
    /// </summary>
    private void LoadFF(int num) => Task.Run(async () => { try { await CarScannerService.GetFF(num); } catch { } });
}
