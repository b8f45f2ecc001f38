using CarScannerMaui.Common.XAMLConverters;
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using SkiaSharp;
using SkiaSharp.Views.Maui.Controls;
using System.Reflection;

namespace CarScannerMaui.Tests;

public class DashboardTilesTests
{
    public DashboardTilesTests() => AppEnvironment.Ensure();

    private static void DecodeRpm(PID rpm, double value)
    {
        int word = (int)(value * 4);
        rpm.Decode([(byte)(word >> 8), (byte)word], TimeSpan.Zero, "7E8");
    }

    /// <summary>Runs what the views posted to the main thread (no loop runs in the tests, and the test may be off its thread).</summary>
    private static void RunMainThreadWork()
    {
        var loop = typeof(HeadlessHost.Host).GetProperty("Loop", BindingFlags.Static | BindingFlags.NonPublic)!.GetValue(null)!;
        loop.GetType().GetMethod("RunPending")!.Invoke(loop, null);
    }

    /// <summary>Centre of the pixels of one colour far from the gauge's middle (the needle, not the value text).</summary>
    private static (double X, double Y, int Count) NeedlePixels(GaugeView gauge, Func<SKColor, bool> match)
    {
        using var image = gauge.Snapshot();
        using var bitmap = SKBitmap.FromImage(image);
        double cx = bitmap.Width / 2.0, cy = bitmap.Height / 2.0, sx = 0, sy = 0;
        int n = 0;
        for (int x = 0; x < bitmap.Width; x++)
            for (int y = 0; y < bitmap.Height; y++)
                if (Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy)) > bitmap.Height * 0.3 && match(bitmap.GetPixel(x, y)))
                {
                    sx += x; sy += y; n++;
                }
        return n == 0 ? (0, 0, 0) : (sx / n - cx, sy / n - cy, n);
    }

    /// <summary>A horizontal linear gauge over 0..maximum RPM (value bar lime, min/max pointers magenta) showing one
    /// sensor model, subscribed after the first reading; the caller unsubscribes it.</summary>
    private static (LinearGaugeView Gauge, DashboardItemViewModel Vm, LiveDataChartModelV2 Model) HorizontalRpmGauge(PID rpm, double maximum, double first)
    {
        var item = new DashboardItem { ItemType = DashboardItemTypes.LinearGauge, Minimum = 0, Maximum = maximum,
            LinearOrientationHorizontal = true, ForeColor = Colors.Lime, MinMaxPointersColor = Colors.Magenta,
            DataSources = [new DashboardItemDataSource { PID_Id = 0x0C }] };
        var vm = new DashboardItemViewModel(item);
        var model = new LiveDataChartModelV2 { SelectedPID = rpm, DataSourceModel = item.DataSources[0] };
        model.Subscribe();
        DecodeRpm(rpm, first);
        vm.LiveDataModels.Add(model);
        return (new LinearGaugeView { ViewModel = vm, WidthRequest = 300, HeightRequest = 300 }, vm, model);
    }

    /// <summary>The columns of the view's picture that hold a pixel of the colour.</summary>
    private static List<int> ColumnsWith(SKCanvasView view, SKColor colour)
    {
        using var image = view.Snapshot();
        using var bitmap = SKBitmap.FromImage(image);
        return Enumerable.Range(0, bitmap.Width).Where(x => Enumerable.Range(0, bitmap.Height).Any(y => bitmap.GetPixel(x, y) == colour)).ToList();
    }

    [Fact]
    public void The_gauge_needle_turns_with_the_value_and_takes_the_warning_colour_past_its_threshold()
    {
        var rpm = PIDsLocator.Find("010C")!;
        rpm.IsAvailable = true;
        DecodeRpm(rpm, 4000);
        var item = new DashboardItem { ItemType = DashboardItemTypes.GaugeSpeedometer, Minimum = 0, Maximum = 8000,
            DataSources = [new DashboardItemDataSource { PID_Id = 0x0C }] };
        item.ApplyCurrentTheme();
        item.GaugeRedRangeVisible = item.GaugeBlueRangeVisible = item.GaugeGreenRangeVisible = false;
        item.ValueNormalTextColor = Colors.Lime;
        item.HighWarningValueColor = Colors.Magenta;
        item.HighWarningValueChangeColor = true;
        item.HighWarningValueStart = 6000;
        var vm = new DashboardItemViewModel(item);
        var model = new LiveDataChartModelV2 { SelectedPID = rpm, DataSourceModel = item.DataSources[0] };
        model.Subscribe();
        vm.LiveDataModels.Add(model);
        var gauge = new GaugeView { ViewModel = vm, WidthRequest = 300, HeightRequest = 300 };
        try
        {
            // Half the scale: the needle stands straight up (the scale's gap is at the bottom), in the normal colour.
            var half = NeedlePixels(gauge, c => c.Green > 200 && c.Red < 80 && c.Blue < 80);
            Assert.True(half.Count > 20, $"{half.Count} needle pixels");
            Assert.True(Math.Abs(half.X) < 6 && half.Y < -30, $"needle centre at ({half.X:0}, {half.Y:0})");

            // 7000 of 8000, past the high warning: the needle turns clockwise to the right and is drawn in the warning colour.
            DecodeRpm(rpm, 7000);
            Assert.Equal(Colors.Magenta, vm.ValueColor);
            var high = NeedlePixels(gauge, c => c.Red > 200 && c.Blue > 200 && c.Green < 80);
            Assert.True(high.Count > 20, $"{high.Count} warning needle pixels");
            Assert.True(high.X > 30 && Math.Abs(high.Y) < 30, $"needle centre at ({high.X:0}, {high.Y:0})");

            DecodeRpm(rpm, 3000);
            Assert.Equal(Colors.Lime, vm.ValueColor);
        }
        finally
        {
            model.Unsubscribe();
        }
    }

    [Fact]
    public void A_linear_gauge_tile_s_value_text_follows_a_second_decoded_reading()
    {
        Application.Current!.Resources.TryAdd("ColorToBrushConverter", new ColorToBrushConverter()); // App.xaml is not loaded here
        var rpm = PIDsLocator.Find("010C")!;
        rpm.IsAvailable = true;
        var item = new DashboardItem { ItemType = DashboardItemTypes.LinearGauge, Minimum = 0, Maximum = 8000,
            DataSources = [new DashboardItemDataSource { PID_Id = 0x0C }] };
        var vm = new DashboardItemViewModel(item);
        var view = Assert.IsType<LinearGaugeDashboardItemContentView>(vm.PresentableContent);
        var model = new LiveDataChartModelV2 { SelectedPID = rpm, DataSourceModel = item.DataSources[0] };
        model.UseUnitsOf(rpm);
        model.Subscribe();
        DecodeRpm(rpm, 2500);
        vm.LiveDataModels.Add(model);
        try
        {
            RunMainThreadWork();
            var value = view.FindByName<FormattedString>("multiValueLabel").Spans[0];
            Assert.Equal("RPM: 2500", value.Text);

            DecodeRpm(rpm, 5000);
            RunMainThreadWork();
            Assert.Equal("RPM: 5000", value.Text);
        }
        finally
        {
            model.Unsubscribe();
        }
    }

    [Fact]
    public void A_linear_gauge_s_max_pointer_stays_at_the_highest_value_seen()
    {
        var rpm = PIDsLocator.Find("010C")!;
        rpm.IsAvailable = true;
        var (gauge, _, model) = HorizontalRpmGauge(rpm, 8000, 2000);
        try
        {
            DecodeRpm(rpm, 6000);
            DecodeRpm(rpm, 4000);
            int right = ColumnsWith(gauge, SKColors.Magenta).Max();
            // 6000 of 8000 lies three quarters along the bar, the current 4000 in its middle.
            Assert.InRange(right, 200, 240);
        }
        finally
        {
            model.Unsubscribe();
        }
    }

    [Fact]
    public void A_linear_gauge_s_pointer_glides_again_after_its_sensors_were_taken_off_and_put_back()
    {
        var rpm = PIDsLocator.Find("010C")!;
        rpm.IsAvailable = true;
        var (gauge, vm, model) = HorizontalRpmGauge(rpm, 10, 2);
        gauge.Handler = new ViewStandIn();
        double PointerX() => ColumnsWith(gauge, SKColors.Lime).Average();
        try
        {
            DecodeRpm(rpm, 3);
            vm.LiveDataModels.Remove(model);
            Thread.Sleep(100);
            RunMainThreadWork(); // a clock tick with no sensor on the gauge
            vm.LiveDataModels.Add(model);
            double before = PointerX();

            DecodeRpm(rpm, 4);
            Assert.Equal(before, PointerX(), 1.0); // it sets off from where it stood...
            Thread.Sleep(600);
            RunMainThreadWork();
            Assert.True(PointerX() > before + 20, $"pointer at {PointerX():0}, was {before:0}"); // ...and the clock brings it to 4
        }
        finally
        {
            model.Unsubscribe();
        }
    }

    private sealed class ViewStandIn() : ViewHandler<IView, object>(new PropertyMapper<IView, ViewStandIn>(), new CommandMapper<IView, ViewStandIn>())
    {
        protected override object CreatePlatformView() => new();
    }

    /// <summary>A 0..8000 round gauge on a 300 px tile (scale radius 135 px, ranges off), drawn once.</summary>
    private static SKBitmap RoundGauge(Action<DashboardItem> setUp)
    {
        var item = new DashboardItem { ItemType = DashboardItemTypes.GaugeSpeedometer, Minimum = 0, Maximum = 8000,
            DataSources = [new DashboardItemDataSource { PID_Id = 0x0C }] };
        item.ApplyCurrentTheme();
        item.GaugeRedRangeVisible = item.GaugeBlueRangeVisible = item.GaugeGreenRangeVisible = false;
        setUp(item);
        var vm = new DashboardItemViewModel(item);
        vm.LiveDataModels.Add(new LiveDataChartModelV2 { SelectedPID = PIDsLocator.Find("010C")!, DataSourceModel = item.DataSources[0] });
        using var image = new GaugeView { ViewModel = vm, WidthRequest = 300, HeightRequest = 300 }.Snapshot();
        return SKBitmap.FromImage(image);
    }

    /// <summary>Whether a pixel within 2 px of the point at the angle (degrees clockwise from the right) and radius from the middle matches.</summary>
    private static bool Near(SKBitmap bitmap, double angle, double radius, Func<SKColor, bool> match)
    {
        int x = (int)(150 + radius * Math.Cos(angle * Math.PI / 180)), y = (int)(150 + radius * Math.Sin(angle * Math.PI / 180));
        return Enumerable.Range(-2, 5).Any(dx => Enumerable.Range(-2, 5).Any(dy => match(bitmap.GetPixel(x + dx, y + dy))));
    }

    [Fact]
    public void A_round_gauge_s_long_ticks_stand_on_its_minimum_and_each_interval()
    {
        using var bitmap = RoundGauge(item =>
        {
            item.UseCustomInterval = true;
            item.CustomInterval = 1000;
            item.GaugeTickColor = Colors.Lime;
            item.GaugeLabelColor = Colors.Yellow;
        });
        static bool Lime(SKColor c) => c.Green > 200 && c.Red < 80 && c.Blue < 80;
        // The scale runs clockwise from 135 degrees over 270; only a long tick reaches 100 px from the middle.
        Assert.True(Near(bitmap, 135, 100, Lime), "no long tick at 0");
        Assert.True(Near(bitmap, 135 + 270 / 8.0, 100, Lime), "no long tick at 1000");
        Assert.False(Near(bitmap, 135 + 270 / 16.0, 100, Lime), "a long tick at 500");
    }

    [Fact]
    public void A_round_gauge_s_min_max_markers_point_at_their_value_along_the_scale()
    {
        using var bitmap = RoundGauge(item =>
        {
            item.ShowMinMaxPointers = true;
            item.MinMaxPointersColor = Colors.Magenta;
            item.DataSources[0].LastChangedFloatValue = 4000;
        });
        // 4000, half of the 270 degree scale from 135 degrees: the markers point straight up.
        Assert.True(Near(bitmap, 266, 88, c => c.Red > 200 && c.Blue > 200 && c.Green < 80), "no marker below the top");
    }

    [Fact]
    public void A_linear_gauge_s_range_band_grows_with_the_view()
    {
        var rpm = PIDsLocator.Find("010C")!;
        rpm.IsAvailable = true;
        var (gauge, vm, model) = HorizontalRpmGauge(rpm, 8000, 2000);
        vm.Item.GaugeRedRangeVisible = true;
        vm.Item.GaugeRedRangeStartValue = 0;
        vm.Item.GaugeRedRangeEndValue = 8000;
        vm.Item.GaugeRedRangeColor = Colors.Cyan;
        int Rows()
        {
            using var image = gauge.Snapshot();
            using var bitmap = SKBitmap.FromImage(image);
            return Enumerable.Range(0, bitmap.Height).Count(y => Enumerable.Range(0, bitmap.Width).Any(x => bitmap.GetPixel(x, y) == SKColors.Cyan));
        }
        try
        {
            gauge.WidthRequest = gauge.HeightRequest = 150;
            int small = Rows();
            gauge.WidthRequest = gauge.HeightRequest = 300;
            int large = Rows();
            Assert.True(large >= small * 3 / 2, $"{small} rows at 150 px, {large} at 300 px");
        }
        finally
        {
            model.Unsubscribe();
        }
    }

    [Fact]
    public void A_gauge_tile_view_shows_its_item_s_background_colour_from_the_first_setup()
    {
        var item = new DashboardItem { ItemType = DashboardItemTypes.GaugeSpeedometer, BackgroundColor = Colors.Navy };
        var view = new BaseDashboardItemView { BindingContext = new DashboardItemViewModel(item) };

        Assert.Equal(Colors.Navy, view.FindByName<Grid>("RootGrid").BackgroundColor);
    }
}
