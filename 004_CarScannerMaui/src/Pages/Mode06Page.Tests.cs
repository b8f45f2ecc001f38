using CarScannerMaui.OBD2;

namespace CarScannerMaui.Pages;

/// <summary>
/// Mode 06: the on-board monitors' test results of the emission units. The supported monitor ids
/// come from the 00/20/40... bitmaps; each answer holds records of MID, TID, unit and scaling
/// id, value, minimum and maximum (J1979 on CAN).
/// </summary>
public partial class Mode06Page
{
    /// <summary>One test: its name, the value with unit, the limits and whether it passed.</summary>
    public sealed class Mode06Test
    {
        public string PidName { get; init; } = "";
        public string Value { get; init; } = "";
        public string Limits { get; init; } = "";
        public bool Passed { get; init; }
        public string Result => Passed ? "OK" : "FAIL";
    }

    private readonly List<Mode06Test> _allTests = [];
    private readonly List<string> _temp = [];
    private object? ad;
    private object? progress;

    private static readonly Dictionary<int, string> MonitorNames = new()
    {
        [0x01] = "O2 sensor bank 1 sensor 1", [0x02] = "O2 sensor bank 1 sensor 2", [0x05] = "O2 sensor bank 2 sensor 1",
        [0x21] = "Catalyst bank 1", [0x22] = "Catalyst bank 2", [0x31] = "EGR", [0x39] = "EVAP (0.150\")", [0x3D] = "EVAP purge flow",
        [0x41] = "O2 heater bank 1 sensor 1", [0x61] = "Fuel system bank 1", [0xA1] = "Misfire general", [0xA2] = "Misfire cylinder 1",
    };

    /// <summary>Unit and scaling ids (J1979 appendix E) the app shows in units; others are raw counts.</summary>
    private static (double Scale, double Offset, string Unit) Scaling(byte uasid) => uasid switch
    {
        0x0A => (0.122, 0, "mV"),
        0x0B => (0.001, 0, "V"),
        0x10 => (1, 0, "ms"),
        0x14 => (1, -40, "°C"),
        0x16 => (0.1, -40, "°C"),
        0x24 => (1, 0, "counts"),
        _ => (1, 0, ""),
    };

    private async Task LoadTestsAsync()
    {
        var tests = await Task.Run(ReadTests);
        _allTests.Clear();
        _allTests.AddRange(tests);
        BindableLayout.SetItemsSource(testList, _allTests.ToList());
        lblStatus.Text = _allTests.Count == 0 ? Localization.GetTranslation("DataNotFound") : $"{_allTests.Count} / {_allTests.Count(t => t.Passed)} OK";
        refreshView.IsRefreshing = false;
    }

    private static List<Mode06Test> ReadTests()
    {
        var mids = CarScannerService.SupportedIds(range =>
        {
            byte[]? bitmap = null;
            Send($"06{range:X2}", data => { if (data.Length >= 6 && data[1] == range) bitmap = data[2..6]; });
            return bitmap;
        });
        var tests = new List<Mode06Test>();
        foreach (var mid in mids)
        {
            Send($"06{mid:X2}", data =>
            {
                for (int i = 1; i + 8 < data.Length; i += 9)
                {
                    var (scale, offset, unit) = Scaling(data[i + 2]);
                    double Value(int at) => (data[at] << 8 | data[at + 1]) * scale + offset;
                    double value = Value(i + 3), min = Value(i + 5), max = Value(i + 7);
                    tests.Add(new Mode06Test
                    {
                        PidName = $"{MonitorNames.GetValueOrDefault(data[i], $"MID {data[i]:X2}")} - TID {data[i + 1]:X2}",
                        Value = $"{value:0.###} {unit}".Trim(),
                        Limits = $"{min:0.###} .. {max:0.###}",
                        Passed = value >= min && value <= max,
                    });
                }
            });
        }
        return tests;
    }

    private static void Send(string cmd, Action<byte[]> decoded)
    {
        var request = new OBDRequest(cmd) { MAX_TRY_COUNT = 1 };
        bool first = true;
        request.ResponseDecoded += (r, data, ok, header) =>
        {
            if (ok && first && data.Length > 1 && data[0] == 0x46)
            {
                first = false;
                decoded(data);
            }
        };
        ELM327.Instance().Request(request, false, null, CancellationToken.None);
    }

    /// <summary>Collects the rows through update and writes them to a CSV file in the app's data folder, then offers it to share.</summary>
    private async Task<bool> ExportDialog(object? ad, object? progress, Func<Func<string, string, Task<string>>, Task<bool>> collect)
    {
        bool complete = await collect((name, value) => Task.FromResult($"\"{name}\";\"{value}\""));
        var folder = Path.Combine(FileSystem.AppDataDirectory, "Mode06");
        Directory.CreateDirectory(folder);
        var file = Path.Combine(folder, $"mode06_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
        await File.WriteAllLinesAsync(file, _temp);
        try
        {
            await Share.Default.RequestAsync(new ShareFileRequest { Title = "Mode 06", File = new ShareFile(file) });
        }
        catch (Exception)
        {
        }
        await DisplayAlertAsync(string.Empty, file, SystemDynamic.Text("Close"));
        return complete;
    }
}
