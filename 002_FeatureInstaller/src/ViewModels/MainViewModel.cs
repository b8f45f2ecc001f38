using System.Globalization;
using System.Net;
using System.Text;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FeatureInstaller.Popups;
using FeatureInstaller.Resources.Localization;
using FeatureInstaller.Services;
using FeatureInstallerLib;
using Microsoft.Extensions.Logging;
using Mopups.Services;
using RemoteCloudContracts;

namespace FeatureInstaller.ViewModels;

/// <summary>
/// The main page: the jobs run against the tapped car's gateway, and only behind a validated
/// feature code. The code result's FeatureList names the feature codes to install, as
/// comma-separated entries "ECU:FEATURE:FSC" (ECU address, feature id and FSC, all hex).
/// </summary>
public partial class MainViewModel : ObservableObject
{
    const byte Tester = 0xF4;

    readonly ILogger<MainViewModel> _logger;
    readonly UdsService _uds;
    GatewayInfo _gw;
    string _code;
    ValidateCodeResult _result;
    List<FeatureCode> _features = [];
    bool _connected;
    bool _identified;

    public MainViewModel(ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<MainViewModel>();
        _uds = new UdsService(loggerFactory);
        DetailLog = string.Empty;
        ExecutionLog = string.Empty;
        Status = string.Empty;
        IsExitEnabled = true;
    }

    [ObservableProperty]
    public partial string DetailLog { get; set; }

    [ObservableProperty]
    public partial string ExecutionLog { get; set; }

    [ObservableProperty]
    public partial string Status { get; set; }

    [ObservableProperty]
    public partial bool IsIdentifyEnabled { get; set; }

    [ObservableProperty]
    public partial bool IsOptionEnabled { get; set; }

    [ObservableProperty]
    public partial bool IsStartEnabled { get; set; }

    [ObservableProperty]
    public partial bool IsExitEnabled { get; set; }

    [ObservableProperty]
    public partial double TaskProgress { get; set; }

    [ObservableProperty]
    public partial double OverallProgress { get; set; }

    bool Validated => _gw != null && _result is { Success: true };

    /// <summary>
    /// The gateway's own address first, then the ECUs the feature codes are for.
    /// </summary>
    IEnumerable<byte> Ecus => new[] { (byte)_gw.DiagnosticAddress }.Concat(_features.Select(f => f.Ecu)).Distinct();

    public void SetGatewayInfo(GatewayInfo info)
    {
        _gw = info;
        Detail($"Gateway: {info}");
        UpdateButtons();
    }

    public void SetCodeResult(string code, ValidateCodeResult? result)
    {
        _code = code;
        _result = result;
        _features = result is { Success: true } ? FeatureCode.ParseList(result.FeatureList, Detail) : [];
        Detail($"Feature code {code}: {_features.Count} feature(s)");
        UpdateButtons();
    }

    public void Disconnect()
    {
        _uds.Disconnect();
        _connected = false;
        _identified = false;
        UpdateButtons();
    }

    [RelayCommand]
    async Task CopyLogs()
    {
        await Clipboard.Default.SetTextAsync(DetailLog + Environment.NewLine + ExecutionLog);
        Status = "Logs copied to clipboard";
    }

    [RelayCommand]
    Task Identify() => RunJob("Identify", async ct =>
    {
        var ta = (byte)_gw.DiagnosticAddress;
        var vin = Encoding.ASCII.GetString((await Request(ta, UdsService.ReadVinMessage, ct)).Span[3..]);
        Detail($"VIN: {vin}");
        if (vin != _gw.Vin)
        {
            Detail(string.Format(AppResources.res0051, _gw.Vin, vin));
        }

        foreach (var svk in await _uds.ReadCurrentSvk(ta, ct))
        {
            Detail($"SVK: {svk}");
        }

        Detail($"ECU UID: {await _uds.ReadEcuUid(ta, ct)}");
        Detail($"Serial: {Encoding.ASCII.GetString((await Request(ta, UdsService.ReadEcuSerialNumberMessage, ct)).Span[3..])}");
        var date = (await Request(ta, UdsService.ReadEcuManufacturingDateMessage, ct)).Span[3..];
        Detail($"Manufactured: 20{date[0]:X2}-{date[1]:X2}-{date[2]:X2}");
        Detail($"SGBD index: {Convert.ToHexString((await Request(ta, UdsService.ReadEcuSgbdIndexMessage, ct)).Span[3..])}");
        _identified = true;
    });

    [RelayCommand]
    Task Reset() => RunJob("Reset", ct => ResetEcu((byte)_gw.DiagnosticAddress, ct));

    [RelayCommand]
    Task FscStatus() => RunJob("FSC status", async ct =>
    {
        foreach (var ecu in Ecus)
        {
            foreach (var (id, stored) in await ReadFscStatus(ecu, ct))
            {
                Detail($"ECU {ecu:X2} feature {id:X4}: {(stored ? "FSC stored" : "no FSC")}");
            }
        }
    });

    [RelayCommand]
    async Task StoreFsc()
    {
        var popup = App.ServiceProvider.GetRequiredService<MessagePanelPopup>();
        popup.SetContent(["Store FSC", $"{_features.Count} feature code(s) for {_gw?.Vin}", "The feature codes are written into the ECUs. Continue?"]);
        var answer = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        popup.OnResult(_ => answer.TrySetResult(true));
        popup.OnClose(_ => answer.TrySetResult(false));
        await MopupService.Instance.PushAsync(popup);
        if (await answer.Task)
        {
            await StoreFscConfirmed();
        }
    }

    /// <summary>
    /// Store FSC once the user said yes.
    /// </summary>
    internal Task StoreFscConfirmed() => RunJob("Store FSC", async ct =>
    {
        foreach (var f in _features)
        {
            Exec($"ECU {f.Ecu:X2}: {AppResources.res0036}");
            await Request(f.Ecu, UdsService.BuildStoreFscMessage(f.Id, f.Fsc), ct);
            Detail($"ECU {f.Ecu:X2} feature {f.Id:X4}: FSC stored");
        }
    });

    [RelayCommand]
    Task ReadErrors() => RunJob("Read errors", async ct =>
    {
        foreach (var ecu in Ecus)
        {
            var dtcs = DecodeDtcs(await Request(ecu, UdsService.ReadDtcListMessage, ct));
            Detail(dtcs.Count == 0 ? $"ECU {ecu:X2}: no errors" : $"ECU {ecu:X2}: {dtcs.Count} error(s)");
            foreach (var dtc in dtcs)
            {
                Detail($"ECU {ecu:X2} DTC {dtc.Code:X6} status {dtc.Flags:X2}");
            }
        }
    });

    [RelayCommand]
    Task ClearErrors() => RunJob("Clear errors", async ct =>
    {
        foreach (var ecu in Ecus)
        {
            await Request(ecu, UdsService.ClearDtcListMessage, ct);
            Detail($"ECU {ecu:X2}: errors cleared");
        }
    });

    /// <summary>
    /// The installation run: for each ECU, extended session, the feature codes stored, a restart to
    /// activate them, then a check that every feature reads back as stored. When the code names a
    /// relay (its Endpoint, "host:port"), the car is reachable through a tunnel to it for the run.
    /// </summary>
    [RelayCommand]
    Task Start() => RunJob("Start", async ct =>
    {
        var tunnel = await OpenTunnel();
        try
        {
            await Install(ct);
        }
        finally
        {
            tunnel?.Cancel();
        }
    });

    async Task<NetworkProxy?> OpenTunnel()
    {
        if (string.IsNullOrEmpty(_result.Endpoint))
        {
            return null;
        }

        var endpoint = _result.Endpoint.Split(':');
        var address = (await Dns.GetHostAddressesAsync(endpoint[0])).First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
        var relay = new IPEndPoint(address, int.Parse(endpoint[1], CultureInfo.InvariantCulture));
        Exec($"Remote tunnel to {relay}");
        var tunnel = new NetworkProxy(_logger, _gw.AdapterAddress ?? IPAddress.Any, new IPEndPoint(_gw.Address, _gw.Port), relay, _gw.Vin, _code, true);
        await tunnel.Run();
        return tunnel;
    }

    async Task Install(CancellationToken ct)
    {
        var ecus = _features.Select(f => f.Ecu).Distinct().ToList();
        OverallProgress = 0;
        for (int i = 0; i < ecus.Count; i++)
        {
            var ecu = ecus[i];
            var features = _features.Where(f => f.Ecu == ecu).ToList();
            var steps = features.Count + 3.0;
            var step = 0;
            TaskProgress = 0;

            Exec($"ECU {ecu:X2}: extended session");
            await Request(ecu, UdsService.SetExtendedDiagnosticSessionMessage, ct);
            TaskProgress = ++step / steps;

            foreach (var f in features)
            {
                Exec($"ECU {ecu:X2}: {AppResources.res0036} ({f.Id:X4})");
                await Request(ecu, UdsService.BuildStoreFscMessage(f.Id, f.Fsc), ct);
                TaskProgress = ++step / steps;
            }

            await ResetEcu(ecu, ct);
            TaskProgress = ++step / steps;

            var status = await ReadFscStatus(ecu, ct);
            foreach (var f in features)
            {
                var stored = status.Any(s => s.Id == f.Id && s.Stored);
                if (!stored)
                {
                    throw new UdsException(0x04, string.Format(AppResources.res0051, $"{f.Id:X4} stored", $"{f.Id:X4} not stored"));
                }
            }

            TaskProgress = 1;
            OverallProgress = (i + 1.0) / ecus.Count;
            Exec($"ECU {ecu:X2}: {features.Count} feature(s) installed");
        }
    }

    async Task ResetEcu(byte ecu, CancellationToken ct)
    {
        Exec($"ECU {ecu:X2}: {AppResources.res0038}");
        await Request(ecu, UdsService.EcuHardResetMessage, ct);
        await _uds.WaitForEcuAfterReset(Tester, ecu, ct);
        Exec($"ECU {ecu:X2}: {AppResources.res0039}");
    }

    async Task<List<(ushort Id, bool Stored)>> ReadFscStatus(byte ecu, CancellationToken ct)
    {
        var data = (await Request(ecu, UdsService.ReadFscStatusMessage, ct)).Span[3..];
        var result = new List<(ushort, bool)>();
        for (int i = 0; i + 3 <= data.Length; i += 3)
        {
            result.Add(((ushort)(data[i] << 8 | data[i + 1]), data[i + 2] == 0x01));
        }

        return result;
    }

    /// <summary>
    /// A 19 02 answer: 59 02, the status availability mask, then 3 bytes of code and 1 of status
    /// per DTC.
    /// </summary>
    static List<DtcInfo> DecodeDtcs(ReadOnlyMemory<byte> message)
    {
        var data = message.Span;
        var result = new List<DtcInfo>();
        for (int i = 3; i + 4 <= data.Length; i += 4)
        {
            result.Add(new DtcInfo { Code = data[i] << 16 | data[i + 1] << 8 | data[i + 2], Flags = data[i + 3] });
        }

        return result;
    }

    /// <summary>
    /// Sends one request and returns the positive answer; no answer or a negative one throws.
    /// </summary>
    async Task<ReadOnlyMemory<byte>> Request(byte ecu, ReadOnlyMemory<byte> request, CancellationToken ct)
    {
        var response = await _uds.SendPhysicalRequestAsync(Tester, ecu, request, ct);
        if (response == null)
        {
            throw new UdsException(0x01, AppResources.res0025);
        }

        if (response.IsNegativeResponse)
        {
            var nrc = response.Message.Length > 2 ? response.Message.Span[2] : 0;
            throw new UdsException(nrc, $"ECU {ecu:X2} refused {request.Span[0]:X2}: NRC {nrc:X2}");
        }

        return response.Message;
    }

    async Task RunJob(string name, Func<CancellationToken, Task> job)
    {
        if (!Validated)
        {
            Status = AppResources.res0044;
            return;
        }

        IsIdentifyEnabled = IsOptionEnabled = IsStartEnabled = false;
        Status = name;
        Exec(name);
        using var cancel = new CancellationTokenSource(TimeSpan.FromMinutes(2));
        try
        {
            if (!_connected)
            {
                _connected = await _uds.Connect(_gw.AdapterAddress ?? IPAddress.Any, new IPEndPoint(_gw.Address, _gw.Port), cancel.Token);
                if (!_connected)
                {
                    throw new UdsException(0x03, AppResources.res0026);
                }
            }

            await job(cancel.Token);
            Status = $"{name}: done";
        }
        catch (Exception ex) when (ex is UdsException or TimeoutException or OperationCanceledException or IOException or InvalidOperationException or System.Net.Sockets.SocketException or FormatException or IndexOutOfRangeException)
        {
            _logger.LogError(ex, "{job} failed", name);
            Exec($"{name} failed: {ex.Message}");
            Status = $"{name}: {AppResources.res0026}";
        }
        finally
        {
            UpdateButtons();
        }
    }

    void UpdateButtons()
    {
        IsIdentifyEnabled = Validated;
        IsOptionEnabled = Validated && _identified;
        IsStartEnabled = IsOptionEnabled && _features.Count > 0;
    }

    void Detail(string line) => DetailLog += line + Environment.NewLine;

    void Exec(string line) => ExecutionLog += $"{DateTime.Now:HH:mm:ss} {line}{Environment.NewLine}";

    record FeatureCode(byte Ecu, ushort Id, byte[] Fsc)
    {
        public static List<FeatureCode> ParseList(string? list, Action<string> log)
        {
            var result = new List<FeatureCode>();
            foreach (var entry in (list ?? string.Empty).Split([',', ';'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                var parts = entry.Split(':');
                try
                {
                    result.Add(new FeatureCode(byte.Parse(parts[0], NumberStyles.HexNumber), ushort.Parse(parts[1], NumberStyles.HexNumber), Convert.FromHexString(parts[2])));
                }
                catch (Exception ex) when (ex is FormatException or IndexOutOfRangeException or OverflowException)
                {
                    log($"Unreadable feature entry: {entry}");
                }
            }

            return result;
        }
    }
}
