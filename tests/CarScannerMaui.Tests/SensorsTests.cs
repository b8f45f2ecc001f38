using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.FuelConsumption;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Tests;

/// <summary>
/// The sensor model: the J1979 formula groups, a calculated sensor's rule, a custom formula with
/// the custom functions, and live values read from the ELM327 stand-in through the reader.
/// </summary>
[Collection("Shared settings store")]
public class SensorsTests
{
    public SensorsTests()
    {
        AppEnvironment.Ensure();
        PIDsLocator.Clear();
    }

    private static double Decode(string key, params byte[] data)
    {
        var pid = (PID)PIDsLocator.GetPIDByCommandKey(key, false)!;
        pid.Decode(data, TimeSpan.Zero, "7E8");
        return pid.Value;
    }

    [Theory]
    [InlineData("010C", new byte[] { 0x1A, 0xF8 }, 1726)]        // (256A+B)/4
    [InlineData("010D", new byte[] { 0x58 }, 88)]                // A
    [InlineData("0105", new byte[] { 0x7B }, 83)]
    [InlineData("0111", new byte[] { 0xFF }, 100)]               // 100A/255
    [InlineData("0106", new byte[] { 0x90 }, 12.5)]              // (A-128)*100/128
    [InlineData("0110", new byte[] { 0x01, 0x2C }, 3)]           // (256A+B)/100
    [InlineData("015E", new byte[] { 0x00, 0x64 }, 5)]           // (256A+B)/20
    [InlineData("0142", new byte[] { 0x36, 0xB0 }, 14)]          // (256A+B)/1000
    [InlineData("0162", new byte[] { 0xAF }, 50)]
    [InlineData("01A6", new byte[] { 0x00, 0x01, 0xE2, 0x40 }, 12345.6)] // 32-bit/10
    public void Standard_sensors_decode_with_the_J1979_formulas(string key, byte[] data, double expected)
    {
        Assert.Equal(expected, Decode(key, data), 3);
    }

    [Fact]
    public void Status_sensor_reads_the_lamp_and_the_code_count()
    {
        var status = (PID_Status)PIDsLocator.Find("0101")!;
        status.Decode([0x83, 0x07, 0xE5, 0x00], TimeSpan.Zero, "7E8");
        Assert.True(status.CheckEngineLampValue!.Value.HasFlag(CheckEngineLampValue.MilState));
        Assert.Equal(3, status.DtcCount);
    }

    [Fact]
    public void Instant_fuel_consumption_follows_speed_and_fuel_rate()
    {
        PIDsLocator.Find("010D")!.IsAvailable = true;
        PIDsLocator.Find("015E")!.IsAvailable = true;
        var consumption = PIDsLocator.GetPIDByCommandKey<PID_InstantFuelConsumption>(PIDsLocator.GetPIDKey<PID_InstantFuelConsumption>(), false)!;
        Assert.True(consumption.IsAvailable);

        Decode("010D", 100);             // 100 km/h
        Decode("015E", 0x00, 0xA0);      // 8 L/h
        Assert.Equal(8, consumption.Value, 3);   // L/100 km

        Decode("010D", 0);               // standing: no distance, no L/100 km
        Assert.Equal(0, consumption.Value);
    }

    [Fact]
    public async Task The_fuel_correction_factor_multiplies_the_calculated_fuel_rate_and_the_trip_logs_fuel()
    {
        PIDsLocator.Find("015E")!.IsAvailable = true;
        var rate = PIDsLocator.GetPIDByCommandKey<PID_InstantFuelRate>(PIDsLocator.GetPIDKey<PID_InstantFuelRate>(), false)!;
        var recorder = CarScannerMaui.DriveCyclesV2.DriveCycleRecorderV2.Instance;
        recorder.Reset();
        SharedSettings.FuelCorrectionFactor = 2.0;
        try
        {
            Decode("015E", 0x00, 0xA0);      // 8 L/h
            Assert.Equal(16, rate.Value, 3);

            CarScannerMaui.DriveCyclesV2.TripRecorderFeed.OnReply("015E", [0x41, 0x5E, 0x00, 0x48]);   // 3.6 L/h
            CarScannerMaui.DriveCyclesV2.TripRecorderFeed.OnReply("010D", [0x41, 0x0D, 36]);
            await Task.Delay(300);
            CarScannerMaui.DriveCyclesV2.TripRecorderFeed.OnReply("010D", [0x41, 0x0D, 36]);
            var trip = recorder.CurrentDriveCycle;   // 36 km/h and 7.2 L/h over the same time: 0.2 L a km
            Assert.InRange(trip.FuelUsed_l, trip.DistanceTotal_km * 0.2 - 2e-6, trip.DistanceTotal_km * 0.2 + 2e-6);
            Assert.True(trip.FuelUsed_l > 0);
        }
        finally
        {
            SharedSettings.FuelCorrectionFactor = 1.0;
            await CarScannerMaui.Models.DriveCycleManagerV2.Instance.WhenSavedAsync();
            recorder.Reset();
        }
    }

    [Fact]
    public void A_calculated_sensor_without_its_inputs_is_not_available()
    {
        var consumption = PIDsLocator.GetPIDByCommandKey<PID_InstantFuelConsumption>(PIDsLocator.GetPIDKey<PID_InstantFuelConsumption>(), false)!;
        Assert.False(consumption.IsAvailable);
    }

    [Fact]
    public void Custom_formula_uses_the_custom_functions()
    {
        var pid = new CustomPID { Mode = "22", Pid = "1234", ShortName = "CUSTOM.T", Name = "Custom", Formula = "Int16(A,B)/10+GETBIT(C,1)*100+IF(D>1,Max(A,D),0)" };
        pid.Decode([0xFF, 0x38, 0x02, 0x05], TimeSpan.Zero, "7E8");
        // Int16(FF38) = -200 -> -20; bit 1 of 02 = 1 -> 100; D=5>1 -> Max(255,5) = 255.
        Assert.Equal(335, pid.Value, 3);

        pid.Formula = "Float32(A,B,C,D)+Signed(E)+SetVar(1,A)*0+GetVar(1)";
        pid.Decode([0x40, 0x49, 0x0F, 0xDB, 0xFE], TimeSpan.Zero, "7E8");
        Assert.Equal(Math.PI - 2 + 0x40, pid.Value, 5);

        pid.Formula = "A+";
        pid.Decode([1], TimeSpan.Zero, "7E8");
        Assert.NotEqual("", pid.LastError);
        Assert.Equal(Math.PI - 2 + 0x40, pid.Value, 5);  // a failing formula keeps the last value
    }

    [Fact]
    public void A_live_row_shows_its_value_in_the_chosen_units()
    {
        try
        {
            SharedSettings.Instance.SpeedUnits = SpeedUnits.MPH;
            SharedSettings.Instance.TemperatureUnits = TemperatureUnits.Fahrenheit;
            var speed = new CarScannerMaui.ViewModels.LiveDataBaseModel(PIDsLocator.Find("010D")!);
            var coolant = new CarScannerMaui.ViewModels.LiveDataBaseModel(PIDsLocator.Find("0105")!);
            speed.PropertyChanged += (_, _) => { };
            coolant.PropertyChanged += (_, _) => { };
            PIDsLocator.Find("010D")!.IsAvailable = PIDsLocator.Find("0105")!.IsAvailable = true;

            Decode("010D", 100);   // 100 km/h
            Decode("0105", 130);   // 90 °C
            Assert.Equal("62.1 mph", speed.TextValueWithUnits);
            Assert.Equal("194.0 °F", coolant.TextValueWithUnits);
        }
        finally
        {
            SharedSettings.Instance.SpeedUnits = SpeedUnits.KMH;
            SharedSettings.Instance.TemperatureUnits = TemperatureUnits.Celsius;
        }
    }

    [Fact]
    public void The_line_chart_draws_a_sensor_over_time()
    {
        var rpm = PIDsLocator.Find("010C")!;
        var values = new CarScannerMaui.Common.ObservableRingBuffer<CarScannerMaui.Common.DoubleValueItem>();
        rpm.FloatValueChanged += (_, p) => values.Add(new CarScannerMaui.Common.DoubleValueItem(p.Value, DateTime.Now.AddSeconds(values.Count)));
        foreach (var word in new[] { 0x0FA0, 0x1F40, 0x2EE0, 0x1770, 0x0BB8 })   // 1000..3000 rpm
            rpm.Decode([(byte)(word >> 8), (byte)word], TimeSpan.Zero, "7E8");

        var chart = new CarScannerMaui.Controls.FastChart.FastLineChart { WidthRequest = 320, HeightRequest = 200, ChartLineWidth = 4 };
        chart.Lines = [new CarScannerMaui.Controls.FastChart.ChartLineSource { Items = values, LineColor = Colors.Red }];
        chart.MainYAxis.IsVisible = true;
        using var image = chart.Snapshot();
        using var bitmap = SkiaSharp.SKBitmap.FromImage(image);
        int red = 0;
        for (int x = 0; x < bitmap.Width; x++)
            for (int y = 0; y < bitmap.Height; y++)
                if (bitmap.GetPixel(x, y) is { Red: > 200, Green: < 80, Blue: < 80, Alpha: > 200 })
                    red++;
        Assert.Equal(5, values.Count);
        Assert.True(red > 100, $"the line has {red} red pixels");
        File.WriteAllBytes(Path.Combine(Path.GetTempPath(), "carscanner-rpm-chart.png"), image.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100).ToArray());
    }

    [Fact]
    public void The_chart_page_charts_the_chosen_sensor()
    {
        var rpm = PIDsLocator.Find("010C")!;
        rpm.IsAvailable = true;
        var page = new CarScannerMaui.Pages.LiveDataChartPage();
        page.ApplyQueryAttributes(new Dictionary<string, object> { ["pid"] = CarScannerMaui.Pages.LiveDataChartPage.QueryFor(rpm) });
        try
        {
            typeof(CarScannerMaui.Pages.LiveDataChartPage).GetMethod("ApplyLayout", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.Invoke(page, null);
            var model = Assert.IsType<CarScannerMaui.ViewModels.LiveDataChartModelV2>(((View)page.FindByName("chart0")).BindingContext);
            model.PropertyChanged += (_, _) => { };
            Assert.Same(rpm, Assert.Single(LiveDataPoller.Polled));

            Decode("010C", 0x1A, 0xF8);   // 1726 rpm
            Decode("010C", 0x0F, 0xA0);   // 1000 rpm
            Assert.Equal(2, model.Values.Count);
            Assert.Equal(1000, model.MinimumTotal, 1);
            Assert.Equal(1726, model.MaximumTotal, 1);
        }
        finally
        {
            OBDEngine.Instance.RemoveRequests(OBDEngine.Instance.SelectedPIDS);
        }
    }

    [Fact]
    public void A_calculated_sensor_listed_on_the_all_sensors_page_has_its_inputs_polled_while_only_another_row_is_on_screen()
    {
        PIDsLocator.Find("010D")!.IsAvailable = PIDsLocator.Find("015E")!.IsAvailable = true;
        PIDsLocator.InitializeCalculated();
        var page = new CarScannerMaui.Pages.AllSensorsPage();
        static object? Call(object page, string name, params object?[] args) =>
            typeof(CarScannerMaui.Pages.AllSensorsPage).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.Invoke(page, args);
        try
        {
            Call(page, "Grid_Loaded", null, EventArgs.Empty);
            Assert.Contains(page.ModelsCollection, m => m.Pid is PID_InstantFuelConsumption);
            Call(page, "AddRequests", new List<IPID> { PIDsLocator.Find("010D")! });   // only the speed row on screen

            Assert.Contains(PIDsLocator.Find("015E")!, LiveDataPoller.Polled);   // the instant consumption's fuel rate
        }
        finally
        {
            LiveDataPoller.Stop();
        }
    }

    [Fact]
    public void A_custom_sensor_applied_in_the_editor_joins_the_cars_sensors()
    {
        var pid = new CustomPID { Mode = "01", Pid = "0C", Name = "My RPM", ShortName = "MY.RPM", Formula = "(A*256+B)/4", Units = "rpm" };
        var page = new CarScannerMaui.Settings.SettingsPages.CustomPIDEditor();
        page.ApplyQueryAttributes(new Dictionary<string, object> { ["PID"] = pid });
        typeof(CarScannerMaui.Settings.SettingsPages.CustomPIDEditor).GetMethod("btnApplyVagGroup_Tapped", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!
            .Invoke(page, [null, EventArgs.Empty]);

        Assert.Same(pid, VehicleManager.GetAvailablePID("MY.RPM"));
        pid.Decode([0x1A, 0xF8], TimeSpan.Zero, "7E8");
        Assert.Equal("1726 rpm", pid.FormatValue());
    }

    [Fact]
    public void Live_values_come_from_the_car_through_the_reader_and_calculated_sensors_follow()
    {
        using var emulator = new Elm327.Emulator();
        ReaderEnvironment.PointAt(emulator.Start(0));
        var reader = OBDDataReader.Instance;
        try
        {
            ReaderEnvironment.Connect(reader);
            var rpm = PIDsLocator.Find("010C")!;
            var consumption = PIDsLocator.Find(nameof(PID_InstantFuelConsumption))!;
            LiveDataPoller.Poll([rpm, consumption]);
            ReaderEnvironment.WaitFor(() => rpm.FloatValue.HasValue && consumption.FloatValue.HasValue);
            LiveDataPoller.Stop();
            Thread.Sleep(1500); // the replies still on their way settle the values compared below

            Assert.True(rpm.IsAvailable);
            Assert.Contains(VehicleManager.SupportedStandardPIDs, p => p.Request == "01A6");
            Assert.DoesNotContain(VehicleManager.SupportedStandardPIDs, p => p.Request == "0152");
            Assert.InRange(rpm.Value, 500, 8000);
            var speed = PIDsLocator.Find("010D")!;
            var rate = PIDsLocator.Find("015E")!;
            Assert.Equal(speed.Value > 0 ? rate.Value * 100 / speed.Value : 0, consumption.Value, 1);
        }
        finally
        {
            LiveDataPoller.Stop();
            ReaderEnvironment.Stop(reader);
        }
    }
}

