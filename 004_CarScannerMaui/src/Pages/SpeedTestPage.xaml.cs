/*
 * Sizes and drives the speed-test screen. Each layout pass with real dimensions runs Init. Init
 * compares cv's metric size with the measured grid size, may scale the grid, and stores the
 * starting offsets, viewport and auto-adjust limits before calling InitSpeedTest. Later size
 * changes recompute a layout-variant fraction or re-run auto-adjustment. Navigation events clear
 * the shared page reference, stop the stopwatch, or flag a restart after a long pause.
 */
namespace CarScannerMaui.Pages;

using CarScannerMaui.Common.Exceptions;
using CarScannerMaui.Controls;
using static CarScannerMaui.Common.CommonUtils;

using MR.Gestures;
using CarScannerMaui.OBD2;
using static CarScannerMaui.SpeedTest.ProxySpeedTest;
using static MR.Gestures.LongPressView;
using static System.Math;

public partial class SpeedTestPage : AutoAdjustableContentPage
{
    public SpeedTestPage()
	{
		InitializeComponent();

        Visibility = InitVisibilities;
        OBDMonitoring_Appered = OBDMonitoring_Test;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        var elapsed = StopWatch_Elapsed();
        // If the reported elapsed time is at least 15 seconds, the current speed-test instance, if
        // any, is told to restart.
        if (elapsed >= TimeSpan.FromSeconds(15))
        {
            var speed = Instance;
            if (speed is not null)
            {
                speed.LongHiccupDetected_RequestRestart = true;
            }
        }
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // A value of -1 means the dimension is not yet laid out, so Init runs only once both are
        // known.
        if( width == -1 || height == -1 )
            return;

        Init();
    }

    private void Init()
    {
        cv.RaiseChild(btnStartStop);

        // For example, a metric width of 720 over a measured width of 360 gives sx = 2.
        var sx = cv.MetricWidth / MeasuredGridWidth;
        var sy = cv.MetricHeight / MeasuredGridHeight;
        // Ratios outside 0.5–3 end initialisation early, so no scale, size or limits are set and
        // InitSpeedTest is skipped.
        if( sx < 0.5 || sx > 3 )
            return;
        if( sy < 0.5 || sy > 3 )
            return;

        Print($"Initial SpeedTest cv sx: {sx}, sy: {sy}");

        // Sums the left margins of the elements that SelectFirstSelfAndAncestorsUntil returns from
        // grid upward. The walk is bounded by cv or by a layout with a relatively positioned
        // child. The next line sums the top margins the same way.
        Initial_cv_dx = grid.SelectFirstSelfAndAncestorsUntil(p => p == cv || p is Layout l && l.HasRelativePositionedChild()).Select(p => p.Margin).Sum(m => m.Left);
        Initial_cv_dy = grid.SelectFirstSelfAndAncestorsUntil(p => p == cv || p is Layout l && l.HasRelativePositionedChild()).Select(p => p.Margin).Sum(m => m.Top);

        // Scaling is checked against the smaller ratio but applied with the larger one. With sx
        // 1.2 and sy 1.5, the grid is scaled by 1.5.
        if( Min(sx, sy) < MaxCVScaleOnMobile && cv.Width < MaxCVWidthOnMobile && cv.Height < MaxCVHeightOnMobile ) // don't set oversized SpeedTest area
        {
            var s = Initial_cv_s = Max(sx, sy);
            grid.Scale = new(s, s);
        }

        cv.Width = cv.MetricWidth;
        cv.Height = cv.MetricHeight;
            
        MeasuredViewPortWidth = cv.MetricWidth;
        MeasuredViewPortHeight = cv.MetricHeight;

        // The stored margin keeps only its left and top parts. The width and height limits add
        // that offset plus one AutoAdjustLimitsStep.
        Initial_AutoAdjust_InnerAreaMargin = new(AutoAdjustInnerAreaMargin.Left, AutoAdjustInnerAreaMargin.Top, 0, 0);
        Initial_AutoAdjust_InnerAreaWidth = AutoAdjustInnerAreaMargin.Left + AutoAdjustInnerAreaWidth + AutoAdjustLimitsStep;
        Initial_AutoAdjust_InnerAreaHeight = AutoAdjustInnerAreaMargin.Top + AutoAdjustInnerAreaHeight + AutoAdjustLimitsStep;

        InitSpeedTest();
    }

    private void UpdateRequests(List<OBDRequest> requests)
    {
        // An empty list leaves the screen count and control values unchanged.
        if (requests.Count == 0)
            return;

        foreach (var request in requests)
            SpeedTestRequests_Add(request);

        MeasuredSpeedTest_ScreensCount = ScreenRequestsCount;

        InitControlsValues();
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        SpeedTestPageInstance = null;
        stopWatch.Stop();
    }

    private void Grid_LongPressing(object sender, LongPressEventArgs e)
    {
        if (!EnableDesignMode)
            return;

        SelectControlByTap(sender as View ?? throw new WrongSenderException());
    }

    private void IconTintButton_Tapped(object sender, EventArgs e)
    {
        this.Feedback();
        Enabled = !btnStartStop.IsChecked;
    }

    private void Grid_SizeChanged(object sender, EventArgs e)
    {
        SC scm;
        try
        {
            scm = ScreenSizeConfiguration.Mobile;
        }
        catch
        {
            return;
        }

        const int spMaxVariantsCount = 9;

        // A width over the minimum overrides the height case (2, not 1). A relatively positioned
        // child adds 4 or 2 for height, and 2 more for width. The highest sum is 8, giving 8/9 ≈
        // 0.889.
        var vc = 0;

        if(grid.Height > scm.MinScreenHeight)
            vc = 1;

        if (grid.Width > scm.MinScreenWidth)
            vc = 2;

        if (grid.HasRelativePositionedChild())
        {
            vc += grid.Height > scm.MinScreenHeight ? 4 : 2;

            if (grid.Width > scm.MinScreenWidth)
                vc += 2;
        }

        SpeedTestVariantCount = vc / (double)spMaxVariantsCount;
    }

    private void cv_SizeChanged(object sender, EventArgs e)
    {
        // The flag is held only while this handler runs. When awaitable is set, the gesture value
        // is reset instead of calling AutoAdjust.
        blockAutoAdjustControls = true;

        if (awaitable)
        {
            cvSMoveGesture.Value = 0;
        }
        else
            AutoAdjust();

        blockAutoAdjustControls = false;
    }
}
