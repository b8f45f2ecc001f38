using System.Net;
using FeatureInstaller.ViewModels;
using FeatureInstallerLib;
using HsfzGateway;
using Microsoft.Extensions.Logging.Abstractions;
using RemoteCloudContracts;

namespace FeatureInstaller.Tests;

/// <summary>
/// The main page's jobs against the gateway stand-in, behind a validation result of the test's own.
/// </summary>
public sealed class MainViewModelTests : IDisposable
{
    readonly Gateway _gateway = new();
    readonly MainViewModel _vm = new(NullLoggerFactory.Instance);

    public MainViewModelTests()
    {
        // The port is read back from TcpPort afterwards, so no port is fixed in the test.
        _gateway.Start(0, 0);
        _vm.SetGatewayInfo(new GatewayInfo
        {
            Vin = Gateway.DefaultVin,
            Address = IPAddress.Loopback,
            Port = _gateway.TcpPort,
            DiagnosticAddress = 0x10,
            AdapterAddress = IPAddress.Loopback,
        });
    }

    public void Dispose()
    {
        _vm.Disconnect();
        _gateway.Dispose();
    }

    /// <summary>
    /// Entries are "ecu:feature:code", so ECU 0x40 gets feature 0x0120 and ECU 0x10 gets feature
    /// 0x00A1.
    /// </summary>
    void Validate(bool success) => _vm.SetCodeResult("ABCDE-12345", new ValidateCodeResult
    {
        Success = success,
        FeatureList = "40:0120:0102030405060708, 10:00A1:1112131415161718",
    });

    [Fact]
    public async Task Nothing_runs_without_a_valid_code()
    {
        Validate(false);
        Assert.False(_vm.IsIdentifyEnabled);
        await _vm.IdentifyCommand.ExecuteAsync(null);
        Assert.Equal("The code is not valid.", _vm.Status);
        // With the code refused, Identify must not reach the car, so no VIN is logged.
        Assert.DoesNotContain("VIN:", _vm.DetailLog);
    }

    [Fact]
    public async Task Identify_reads_vin_and_svk_then_enables_the_options()
    {
        Validate(true);
        Assert.True(_vm.IsIdentifyEnabled);
        Assert.False(_vm.IsOptionEnabled);
        await _vm.IdentifyCommand.ExecuteAsync(null);
        Assert.Contains($"VIN: {Gateway.DefaultVin}", _vm.DetailLog);
        Assert.Contains("SVK: HWEL_00001F2A_001_002_000", _vm.DetailLog);
        Assert.Contains("SVK: CAFD_00001F2D_004_001_003", _vm.DetailLog);
        Assert.Contains("ECU UID: 5A4757000010A1B2C3D4E5F601020304", _vm.DetailLog);
        Assert.True(_vm.IsOptionEnabled && _vm.IsStartEnabled);
    }

    [Fact]
    public async Task Read_errors_lists_the_ecus_dtcs_and_clear_empties_them()
    {
        Validate(true);
        await _vm.ReadErrorsCommand.ExecuteAsync(null);
        Assert.Contains("ECU 10 DTC 801C20 status 2C", _vm.DetailLog);
        Assert.Contains("ECU 40 DTC 9C8A10 status 09", _vm.DetailLog);

        await _vm.ClearErrorsCommand.ExecuteAsync(null);
        Assert.Empty(_gateway.Ecus[0x40].Dtcs);
        await _vm.ReadErrorsCommand.ExecuteAsync(null);
        Assert.Contains("ECU 40: no errors", _vm.DetailLog);
    }

    [Fact]
    public async Task Store_fsc_changes_what_fsc_status_reads()
    {
        Validate(true);
        await _vm.FscStatusCommand.ExecuteAsync(null);
        Assert.Contains("ECU 40 feature 0120: no FSC", _vm.DetailLog);

        await _vm.StoreFscConfirmed();
        await _vm.FscStatusCommand.ExecuteAsync(null);
        Assert.Contains("ECU 40 feature 0120: FSC stored", _vm.DetailLog);
        Assert.Contains("ECU 10 feature 00A1: FSC stored", _vm.DetailLog);
        // 00A2 is not in the feature list, so storing leaves it without an FSC.
        Assert.Contains("ECU 10 feature 00A2: no FSC", _vm.DetailLog);
    }

    [Fact]
    public async Task Copy_logs_puts_both_logs_on_the_clipboard()
    {
        Validate(true);
        await _vm.IdentifyCommand.ExecuteAsync(null);
        // xUnit makes a new instance per test, so the flag is static, and the lock installs the
        // host only once per process.
        lock (typeof(MainViewModelTests))
        {
            if (!s_hostInstalled)
                HeadlessHost.Host.Install("FeatureInstaller.Tests", "1.0");
            s_hostInstalled = true;
        }
        await _vm.CopyLogsCommand.ExecuteAsync(null);
        var text = await Clipboard.Default.GetTextAsync();
        Assert.Contains($"VIN: {Gateway.DefaultVin}", text);
        Assert.Contains("Identify", text);
    }

    static bool s_hostInstalled;

    [Fact]
    public async Task Reset_waits_until_the_ecu_answers_again()
    {
        Validate(true);
        var started = DateTime.UtcNow;
        await _vm.ResetCommand.ExecuteAsync(null);
        // The reset must take at least the ECU's silence time before it reports success.
        Assert.True(DateTime.UtcNow - started >= TimeSpan.FromMilliseconds(Ecu.ResetSilenceMs));
        Assert.Contains("Communications Restored", _vm.ExecutionLog);
        Assert.Equal("Reset: done", _vm.Status);
    }

    [Fact]
    public async Task Start_installs_every_feature_code_and_checks_it()
    {
        Validate(true);
        await _vm.IdentifyCommand.ExecuteAsync(null);
        await _vm.StartCommand.ExecuteAsync(null);
        Assert.Equal("Start: done", _vm.Status);
        Assert.Equal(1.0, _vm.OverallProgress);
        Assert.Equal(1, _gateway.Ecus[0x40].FeatureStatus[0x0120]);
        Assert.Equal(1, _gateway.Ecus[0x10].FeatureStatus[0x00A1]);
        Assert.Contains("ECU 40: 1 feature(s) installed", _vm.ExecutionLog);
    }
}

/// <summary>
/// Start with a code that names a relay: the car is reached through the tunnel for the run.
/// </summary>
public class StartTunnelTests
{
    [Fact]
    public async Task Start_opens_the_tunnel_so_the_relay_reaches_the_car()
    {
        using var gateway = new Gateway();
        gateway.Start(0, 0);
        using var relay = new DiagnosticRelay.Relay();
        // The client accepts only the relay's key for TLS.
        RemoteClient.PinnedPublicKeySha256 = relay.KeySha256;

        var vm = new MainViewModel(NullLoggerFactory.Instance);
        vm.SetGatewayInfo(new GatewayInfo { Vin = Gateway.DefaultVin, Address = IPAddress.Loopback, Port = gateway.TcpPort, DiagnosticAddress = 0x10, AdapterAddress = IPAddress.Loopback });
        vm.SetCodeResult("ABCDE-12345", new ValidateCodeResult { Success = true, FeatureList = "40:0120:0102030405060708", Endpoint = relay.Endpoint });
        // Not awaited yet: the run needs the relay to accept and serve the car before it can
        // finish.
        var run = vm.StartCommand.ExecuteAsync(null);

        var (header, tls) = await relay.AcceptAsync();
        // The header names the car and the code as "VIN;code".
        Assert.Equal($"{Gateway.DefaultVin};ABCDE-12345", header);
        await tls.WriteAsync(new byte[] { 0, 0, 0, 5, 0, 1, 0xF4, 0x10, 0x22, 0xF1, 0x90 }); // HSFZ: read the VIN
        // The answer holds 11 + 8 + 3 = 22 bytes before the 17-byte VIN, so the VIN starts at
        // offset 22.
        var answer = new byte[11 + 8 + 3 + 17];
        await tls.ReadExactlyAsync(answer);
        Assert.Equal(Gateway.DefaultVin, System.Text.Encoding.ASCII.GetString(answer, 22, 17));

        await run;
        Assert.Equal("Start: done", vm.Status);
        // This class has no Dispose, so the connection is closed here.
        vm.Disconnect();
    }
}
