using System.ComponentModel;
using System.Diagnostics;
using CarScannerMaui.DataRecorder;
using CarScannerMaui.DriveCyclesV2;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.SpeedTest
{
    /// <summary>
    /// What the speed-test page imports: the test it measures (Instance), started and stopped with
    /// Enabled (a started test waits in the data recorder's session for the live speed), the live
    /// speed it shows, the watch on the readings (a gap of 15 s or more asks for a restart), and the
    /// sizes its layout scales from.
    /// </summary>
    public partial class ProxySpeedTest
    {
        static ProxySpeedTest() => TripRecorderFeed.ValueRead += (name, value) => OBDMonitoring_Appered?.Invoke(name, value);

        /// <summary>The test the speed-test page measures.</summary>
        public static ProxySpeedTest Instance { get; set; } = new() { Name = "0-60", FromSpeed = 0, ToSpeed = 60 };
        public static Pages.SpeedTestPage? SpeedTestPageInstance { get; set; }
        /// <summary>Runs since the last live speed reading.</summary>
        public static readonly Stopwatch stopWatch = new();
        public static TimeSpan StopWatch_Elapsed() => stopWatch.Elapsed;

        /// <summary>The live readings' handler (the page sets it).</summary>
        public static Action<string, double>? OBDMonitoring_Appered { get; set; }
        public static Action? Visibility { get; set; }

        /// <summary>A speed reading (km/h) shows as the test's live speed in its unit and restarts the watch.</summary>
        public static void OBDMonitoring_Test(string name, double value)
        {
            if (name != "Speed")
                return;
            stopWatch.Restart();
            Instance.LiveSpeed = Instance.FromKmh(value);
        }

        /// <summary>True starts the test afresh (armed in the recorder's session), false takes an unfinished test out.</summary>
        public static bool Enabled
        {
            set
            {
                var session = DataRecorderSession.SpeedTests;
                if (value)
                {
                    Instance.Units = Speed.MeasureUnit;
                    Instance.LongHiccupDetected_RequestRestart = true;
                    Instance.ResultSeconds = null;
                    Instance.FinishedAt = null;
                    if (!session.Contains(Instance))
                        DataRecorderSession.AddSpeedTest(Instance);
                }
                else if (Instance.ResultSeconds == null)
                    session.Remove(Instance);
                Visibility?.Invoke();
            }
        }

        public static void InitVisibilities() => Instance.PropertyChanged?.Invoke(Instance, new PropertyChangedEventArgs(null));

        public static void InitSpeedTest()
        {
            stopWatch.Restart();
            InitControlsValues();
        }

        public static void InitControlsValues() => Visibility?.Invoke();

        double _liveSpeed;
        public double LiveSpeed
        {
            get => _liveSpeed;
            set
            {
                _liveSpeed = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LiveSpeed)));
            }
        }

        /// <summary>Set when the readings stopped for a long while: the next reading starts the timing over.</summary>
        public bool LongHiccupDetected_RequestRestart { get; set; }

        // The page's layout: the size it was designed at, the limits of its scaling and the inner
        // area its controls are kept in.
        public const double MeasuredGridWidth = 360, MeasuredGridHeight = 640;
        public const double MaxCVScaleOnMobile = 2, MaxCVWidthOnMobile = 900, MaxCVHeightOnMobile = 1600;
        public const double AutoAdjustLimitsStep = 5;
        public static double Initial_cv_dx, Initial_cv_dy, Initial_cv_s = 1, MeasuredViewPortWidth, MeasuredViewPortHeight;
        public static Thickness AutoAdjustInnerAreaMargin = new(10), Initial_AutoAdjust_InnerAreaMargin;
        public static double AutoAdjustInnerAreaWidth = MeasuredGridWidth - 20, AutoAdjustInnerAreaHeight = MeasuredGridHeight - 20;
        public static double Initial_AutoAdjust_InnerAreaWidth, Initial_AutoAdjust_InnerAreaHeight, SpeedTestVariantCount;
        public static bool EnableDesignMode, blockAutoAdjustControls, awaitable;
        public static int MeasuredSpeedTest_ScreensCount;
        public static View? SelectedControl { get; private set; }

        static readonly List<OBDRequest> SpeedTestRequests = [];
        public static int ScreenRequestsCount => SpeedTestRequests.Count;
        public static void SpeedTestRequests_Add(OBDRequest request) => SpeedTestRequests.Add(request);

        /// <summary>In design mode a long press selects the control to move.</summary>
        public static void SelectControlByTap(View view) => SelectedControl = view;

        /// <summary>The inner area follows the measured view port, less its margins.</summary>
        public static void AutoAdjust()
        {
            if (blockAutoAdjustControls)
                return;
            AutoAdjustInnerAreaWidth = Math.Max(0, MeasuredViewPortWidth - AutoAdjustInnerAreaMargin.HorizontalThickness);
            AutoAdjustInnerAreaHeight = Math.Max(0, MeasuredViewPortHeight - AutoAdjustInnerAreaMargin.VerticalThickness);
        }

        public static void Print(string text) => Debug.WriteLine(text);

        /// <summary>A screen size class: at or above these sizes the page gets its larger variants.</summary>
        public record struct SC(double MinScreenWidth, double MinScreenHeight);

        public static class ScreenSizeConfiguration
        {
            public static SC Mobile { get; } = new(600, 900);
        }
    }
}
