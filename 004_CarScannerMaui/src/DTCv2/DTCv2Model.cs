using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using CarScannerMaui.DTC;
using CarScannerMaui.ECUModels;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;

namespace CarScannerMaui.DTCv2;

/// <summary>Picks, of a list of units, the ones to scan.</summary>
internal interface ISupportedUnitsDetector
{
    Task<List<IECU>> GetSupportedUnitsAsync(IEnumerable<IECU> allUnits, CancellationToken cancellationToken);
}

/// <summary>
/// The model of the unit-by-unit trouble-code pages: the unit list (the OBD units and the brand
/// tables), the scan of the selected units (all of them, or only those found answering), the
/// results per unit with their codes grouped by status, the clear per unit and the text report.
/// </summary>
public class DTCv2Model : INotifyPropertyChanged
{
    /// <summary>One row of the unit list: its position (the selection flags' index) and the unit.</summary>
    public sealed class EcuItem
    {
        public EcuItem(int index, IECU ecu)
        {
            this.index = index;
            ECU = ecu;
        }

        public int index { get; }
        public IECU ECU { get; }
        public string Name => DTCv2Model.DisplayName(ECU);
        public string ClassId => index.ToString();
        public string Address => string.IsNullOrEmpty(ECU.RequestHeader) ? ECU.ExtendedAddress ?? "" : $"{ECU.RequestHeader} / {ECU.ResponseHeader}";
        public bool Selected => SharedSettings.dtcEcuSelected[index];
        public bool NotSelected => !Selected;
    }

    /// <summary>One scanned unit and its codes, in status groups.</summary>
    public sealed class EcuResult
    {
        public EcuResult(IECU ecu, bool answered, IEnumerable<DTCItemV2> dtcs)
        {
            ECU = ecu;
            Answered = answered;
            var shown = SharedSettings.Instance.BadDTCFilterOn
                ? dtcs.Where(d => !string.IsNullOrEmpty(d.Description) && !d.Reserved).ToList()
                : dtcs.ToList();
            HiddenCount = dtcs.Count() - shown.Count;
            Groups = DTCStatusHelper.Group(shown)
                .Select(g => new DtcGroup(DTCStatusHelper.GroupTitle(g.Key), g.ToList())).ToList();
            Codes = shown;
        }

        public IECU ECU { get; }
        public string Name => DTCv2Model.DisplayName(ECU);
        public bool Answered { get; }
        public List<DTCItemV2> Codes { get; }
        public List<DtcGroup> Groups { get; }
        public int HiddenCount { get; }
        public string Summary => !Answered ? "No answer" : Codes.Count == 0 ? "No fault codes" : $"{Codes.Count} fault code(s)";
        public string ClearText => $"{AppResources.ClearDtcErrors}: {Name}";
        public bool CanClear => Answered && Codes.Any(c => !c.PreventReset);
    }

    public sealed record DtcGroup(string Title, List<DTCItemV2> Codes);

    private string progress = "";
    private bool isBusy;
    private CancellationTokenSource? cts;

    /// <summary>Every unit the pages offer, in list order (the selection flags follow this order).</summary>
    public static IReadOnlyList<IECU> AllUnits { get; } = BuildUnits();

    private static List<IECU> BuildUnits()
    {
        var units = new List<IECU>
        {
            ObdUnit(BaseECU.ECU_ENGINE_NAME, "7E0", "7E8"),
            ObdUnit(BaseECU.ECU_TRANSMISSION_NAME, "7E1", "7E9"),
            ObdUnit(BaseECU.ECU_ABS_NAME, "7E2", "7EA"),
        };
        units.AddRange(ChanganCANECU.ECUs);
        units.AddRange(BydCANECU.ECUs);
        units.AddRange(CheryExeedECU.ECUs);
        units.AddRange(CitroenPeugeotCAN11bit.ECUs);
        units.AddRange(DongFengCAN11bitECU.ECUs);
        units.AddRange(FAWCANECU.ECUs);
        units.AddRange(FiatCAN29bitECU.ECUs);
        units.AddRange(BMWGatewayCANECU.ECUs);
        units.AddRange(DelphiKWP_ECU.ECUs);
        return units;
    }

    /// <summary>An emission-related unit: stored, pending and permanent codes (modes 03, 07, 0A), cleared with mode 04.</summary>
    private static IECU ObdUnit(string name, string request, string response) => new BaseCAN11bitECU
    {
        Name = name,
        RequestHeader = request,
        ResponseHeader = response,
        ReadDTCCommands = ["03", "07", "0A"],
        ClearDTCCommands = ["04"],
    };

    /// <summary>A unit's name as shown: the translation when the name is a string key (ECU_ENGINE_NAME).</summary>
    public static string DisplayName(IECU ecu)
    {
        var text = Localization.GetTranslation(ecu.Name ?? "");
        return string.IsNullOrEmpty(text) ? ecu.Name ?? "" : text;
    }

    public DTCv2Model()
    {
        Items = AllUnits.Select((ecu, i) => new EcuItem(i, ecu)).ToList();
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public List<EcuItem> Items { get; }

    public ObservableCollection<EcuResult> Results { get; } = [];

    public string Progress
    {
        get => progress;
        private set { progress = value; OnPropertyChanged(); }
    }

    public bool IsBusy
    {
        get => isBusy;
        private set { isBusy = value; OnPropertyChanged(); }
    }

    public bool BadELMDetected { get; private set; }

    /// <summary>Set by the setup page: the results page clears the selected units instead of reading them.</summary>
    public bool ClearRequested { get; set; }

    public IEnumerable<IECU> SelectedUnits => Items.Where(i => i.Selected).Select(i => i.ECU);

    /// <summary>Forgets the last scan: the units' codes and states, the results.</summary>
    public void PreScanCleanup()
    {
        cts?.Cancel();
        foreach (var ecu in AllUnits)
            ecu.Reset();
        Results.Clear();
        Progress = "";
    }

    public void Cancel() => cts?.Cancel();

    /// <summary>
    /// Reads the selected units one after the other. Without scan-all, only the units found: those
    /// whose reply header the reader saw when it connected, or that answered an earlier scan.
    /// </summary>
    public async Task ScanAsync(bool scanAll)
    {
        var units = SelectedUnits.Where(FitsConnection).ToList();
        if (!scanAll)
        {
            var found = OBDDataReader.Instance.ECUHeaders.ToList().Select(h => h.ECU_Header).ToHashSet(StringComparer.OrdinalIgnoreCase);
            ISupportedUnitsDetector detector = new BaseSupportedUnitsDetector();
            var answered = await detector.GetSupportedUnitsAsync(units, CancellationToken.None);
            units = units.Where(u => found.Contains(u.ResponseHeader ?? "") || answered.Contains(u)).ToList();
        }
        await RunAsync(units, async (ecu, token) =>
        {
            await ecu.ReadDTCAsync(AllUnits, () => BadELMDetected = true, token);
            return new EcuResult(ecu, ecu.UnitType != ECUUnitType.NotResponding || ecu.DTCCollection.Count > 0, ecu.DTCCollection);
        });
    }

    /// <summary>A unit the connected bus can reach: K-line units on the K-line, 11-bit and 29-bit CAN units on their CAN.</summary>
    private static bool FitsConnection(IECU unit)
    {
        var protocol = OBDDataReader.Instance.CurrentOBDProtocol;
        if (protocol == null)
            return true;
        return unit.ELMFormat switch
        {
            ELMFormat.ELM => !protocol.IsCAN,
            ELMFormat.CAN_29_500 => protocol.Is29bit,
            ELMFormat.CAN_11_500 => protocol.IsCAN && !protocol.Is29bit,
            _ => true,
        };
    }

    /// <summary>Clears the codes of the selected units, then reads them again.</summary>
    public async Task ClearSelectedAsync()
    {
        await RunAsync(SelectedUnits.Where(FitsConnection).ToList(), async (ecu, token) =>
        {
            await ecu.ClearDTCAsync(token);
            await ecu.ReadDTCAsync(AllUnits, () => BadELMDetected = true, token);
            return new EcuResult(ecu, ecu.UnitType != ECUUnitType.NotResponding, ecu.DTCCollection);
        });
    }

    /// <summary>Clears one unit's codes and reads it again; its result row is replaced.</summary>
    public async Task<bool> ClearUnitAsync(IECU ecu)
    {
        IsBusy = true;
        try
        {
            Progress = DisplayName(ecu);
            bool cleared = await ecu.ClearDTCAsync(CancellationToken.None);
            await ecu.ReadDTCAsync(AllUnits, () => BadELMDetected = true, CancellationToken.None);
            var result = new EcuResult(ecu, ecu.UnitType != ECUUnitType.NotResponding, ecu.DTCCollection);
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                ecu.UpdateCollection();
                int at = Results.ToList().FindIndex(r => r.ECU == ecu);
                if (at >= 0)
                    Results[at] = result;
                else
                    Results.Add(result);
            });
            return cleared;
        }
        finally
        {
            Progress = "";
            IsBusy = false;
        }
    }

    /// <summary>Rebuilds the result rows (after a filter change).</summary>
    public void RefreshResults()
    {
        var rows = Results.Select(r => new EcuResult(r.ECU, r.Answered, r.ECU.DTCCollection)).ToList();
        Results.Clear();
        foreach (var row in rows)
            Results.Add(row);
    }

    private async Task RunAsync(List<IECU> units, Func<IECU, CancellationToken, Task<EcuResult>> work)
    {
        cts?.Cancel();
        cts = new CancellationTokenSource();
        var token = cts.Token;
        IsBusy = true;
        BadELMDetected = false;
        await MainThread.InvokeOnMainThreadAsync(Results.Clear);
        try
        {
            for (int i = 0; i < units.Count && !token.IsCancellationRequested; i++)
            {
                Progress = $"{DisplayName(units[i])} ({i + 1}/{units.Count})";
                var result = await Task.Run(() => work(units[i], token));
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    units[i].UpdateCollection();
                    Results.Add(result);
                });
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            Progress = "";
            IsBusy = false;
        }
    }

    /// <summary>The results as text: per unit its codes with status and description.</summary>
    public string CreateReport()
    {
        var text = new StringBuilder();
        text.AppendLine($"Fault codes {DateTime.Now:yyyy-MM-dd HH:mm}");
        foreach (var result in Results)
        {
            text.AppendLine();
            text.AppendLine($"{result.Name} [{result.ECU.RequestHeader}]: {result.Summary}");
            foreach (var dtc in result.Codes)
                text.AppendLine($"  {dtc.DTC}  {string.Join(", ", dtc.StatusTexts)}  {dtc.Description}");
        }
        return text.ToString();
    }

    /// <summary>Writes the report to a file in the app's data folder and offers it to share; returns its path.</summary>
    public async Task<string> ExportAsync()
    {
        var folder = Path.Combine(FileSystem.AppDataDirectory, "DTC");
        Directory.CreateDirectory(folder);
        var file = Path.Combine(folder, $"dtc_{DateTime.Now:yyyyMMdd_HHmmss}.txt");
        await File.WriteAllTextAsync(file, CreateReport());
        try
        {
            await Share.Default.RequestAsync(new ShareFileRequest { Title = "Fault codes", File = new ShareFile(file) });
        }
        catch (Exception)
        {
            // No share target on this device: the file stays in the data folder.
        }
        return file;
    }

    private void OnPropertyChanged([CallerMemberName] string? name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
}
