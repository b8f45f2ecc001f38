using System.Reflection;
using CarScannerMaui.ECUModels;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.Pages;

namespace CarScannerMaui.Tests;

/// <summary>The eco tests page (main menu → Eco tests): the car's readiness tests since the codes were cleared and in this drive cycle.</summary>
[Collection("Shared settings store")]
public class EcoTestAndChartsTests
{
    [Fact]
    public void The_eco_tests_page_lists_the_readiness_tests_of_both_cycles_read_from_the_car()
    {
        AppEnvironment.Ensure();
        using var emulator = new Elm327.Emulator();
        ReaderEnvironment.PointAt(emulator.Start(0));
        var reader = OBDDataReader.Instance;
        try
        {
            ReaderEnvironment.Connect(reader);
            var page = new EcoTestPage();
            var navigatedTo = typeof(EcoTestPage).GetMethod("OnNavigatedTo", BindingFlags.NonPublic | BindingFlags.Instance)!;
            navigatedTo.Invoke(page, [null]);
            dynamic adapter = typeof(EcoTestPage).GetField("extendedAdapter", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(page)!;
            PID sinceDtc = adapter.PIDs_SinceDTC, currentCycle = adapter.PIDs_CurrentCycle;
            ReaderEnvironment.WaitFor(() => sinceDtc.FloatValue.HasValue && currentCycle.FloatValue.HasValue);
            // No UI loop runs here to take the value events' updates: a second visit fills the groups from the adapter.
            navigatedTo.Invoke(page, [null]);

            // The emulator's codes were cleared an hour ago (tests done); its drive cycle began just now.
            Assert.Equal("Complete", page.Groups[0].Single(t => t.Name == "Catalyst").Style);
            Assert.Equal("Not complete", page.Groups[1].Single(t => t.Name == "Catalyst").Style);
            Assert.Equal(TestPidCycle.CurrentCycle, page.Groups[1][0].Cycle);
            Assert.DoesNotContain(page.Groups[0], t => t.Name == "EGR system");

            // Leaving the page stops the polling it started.
            typeof(EcoTestPage).GetMethod("OnNavigatedFrom", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(page, [null]);
            Assert.Empty(LiveDataPoller.Polled);
        }
        finally
        {
            LiveDataPoller.Stop();
            ReaderEnvironment.Stop(reader);
        }
    }

    [Fact]
    public async Task Readiness_is_the_engines_reply_when_two_units_answer()
    {
        AppEnvironment.Ensure();
        using var emulator = new Elm327.Emulator();
        ReaderEnvironment.PointAt(emulator.Start(0));
        var reader = OBDDataReader.Instance;
        try
        {
            ReaderEnvironment.Connect(reader);
            // The engine's codes cleared just now (tests not complete); the transmission, answering after it, keeps P0730 and its complete tests.
            var engine = new BaseCAN11bitECU { RequestHeader = "7E0", ResponseHeader = "7E8", ClearDTCCommands = ["04"] };
            Assert.True(await engine.ClearDTCAsync(CancellationToken.None));
            var monitors = new EcoTestMonitorsAdapter();
            var status = new PID_Status();
            foreach (var request in new[] { monitors.PIDs_SinceDTC.getOBDRequest()!, status.getOBDRequest()! })
                ELM327.Instance().Request(request, false, null, CancellationToken.None);

            Assert.Equal("Not complete", monitors.TestsSinceDTC.Single(t => t.Name == "Catalyst").Style);
            Assert.Equal(0, status.DtcCount);
        }
        finally
        {
            ReaderEnvironment.Stop(reader);
        }
    }
}
