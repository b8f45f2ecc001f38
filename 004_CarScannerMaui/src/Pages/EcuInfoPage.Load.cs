using System.Text;
using CarScannerMaui.DTCv2;
using CarScannerMaui.ECUModels;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Pages;

/// <summary>
/// The units the reader found (their reply headers) with what they tell of themselves: the
/// OBD information types of mode 09 (ECU name 0A, calibration id 04, VIN 02).
/// </summary>
public partial class EcuInfoPage
{
    private static readonly (string Cmd, string Title)[] InfoTypes = [("090A", "ECU name"), ("0904", "Calibration ID"), ("0902", "VIN")];

    private async Task LoadAsync(CancellationToken token)
    {
        var found = OBDDataReader.Instance.ECUHeaders.ToList().Select(h => h.ECU_Header).ToList();
        var units = found.Select(header =>
            DTCv2Model.AllUnits.FirstOrDefault(u => string.Equals(u.ResponseHeader, header, StringComparison.OrdinalIgnoreCase))
            ?? new BaseCAN11bitECU { Name = header, ResponseHeader = header, RequestHeader = RequestHeaderOf(header) }).ToList();
        lblStatus.Text = units.Count == 0 ? AppResources.ConnectToELM : "";
        foreach (var unit in units)
        {
            unit.ECUInfo = await Task.Run(() => ReadInfo(unit, token), token);
            if (token.IsCancellationRequested)
                return;
        }
        BindableLayout.SetItemsSource(ecuList, units.Select(u => new EcuInfoItem(u)).ToList());
    }

    /// <summary>The physical request id of an 11-bit reply id (7E8 → 7E0) or of a 29-bit one (18DAF110 → 18DA10F1).</summary>
    private static string? RequestHeaderOf(string header) => header.Length switch
    {
        3 when int.TryParse(header, System.Globalization.NumberStyles.HexNumber, null, out var id) => (id - 8).ToString("X3"),
        8 => header[..4] + header[6..] + header[4..6],
        _ => null,
    };

    private static string ReadInfo(IECU unit, CancellationToken token)
    {
        var text = new StringBuilder();
        foreach (var (cmd, title) in InfoTypes)
        {
            var request = unit.GetRequestForCommand(cmd);
            string? value = null;
            request.ResponseDecoded += (r, data, ok, header) =>
            {
                // 49 type count data...: the text without its padding.
                if (ok && data.Length > 3 && data[0] == 0x49)
                    value = Encoding.ASCII.GetString(data[3..]).Replace("\0", " ").Trim();
            };
            ELM327.Instance().Request(request, false, null, token);
            if (!string.IsNullOrEmpty(value))
                text.AppendLine($"{title}: {value}");
        }
        return text.ToString().TrimEnd();
    }

    /// <summary>One row: the unit's name and what it told.</summary>
    public sealed class EcuInfoItem(IECU ecu)
    {
        public IECU ECU { get; } = ecu;
        public string Name => $"{DTCv2Model.DisplayName(ECU)} ({ECU.ResponseHeader})";
        public string Info => ECU.ECUInfo ?? "";
    }
}
