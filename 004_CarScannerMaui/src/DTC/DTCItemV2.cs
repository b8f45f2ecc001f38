using System.Collections.ObjectModel;

namespace CarScannerMaui.DTC;

/// <summary>A status text shown under a code: its short name and what it means.</summary>
public class BrandAndDescription
{
    public string Brand { get; set; } = "";
    public string Description { get; set; } = "";
}

/// <summary>
/// One trouble code an ECU reported: the SAE code text (P0301, with the UDS failure-type byte
/// appended as in P3601FF), the status byte (ISO 14229 bits; the OBD modes map onto them) and the
/// texts looked up for it. A code made from a plain text (a summary line) carries just that text.
/// </summary>
public class DTCItemV2
{
    /// <summary>The manufacturer-specific code prefixes (SAE J2012: P1xxx, B1xxx, U1xxx).</summary>
    public static string Ptx { get; } = "P1";
    public static string Bsx { get; } = "B1";
    public static string Ux { get; } = "U1";

    private int milCodeStatus;

    /// <summary>A line of text shown as a code (the summary lists use it).</summary>
    public DTCItemV2(string code)
    {
        DTC = code ?? "";
        Description = DTC;
    }

    /// <summary>A code still to be decoded (SetDtcInfo) for the ECU described by ecuInfo.</summary>
    public DTCItemV2(string ecuInfo, bool show)
    {
        ECUInfo = ecuInfo;
        Show = show;
        DTC = "?";
    }

    /// <summary>The code as read: "P0301", or "P0301" + the failure-type byte for UDS ("P3601FF"); "?" until decoded.</summary>
    public string DTC { get; private set; }

    public char this[int index] => DTC[index];

    /// <summary>The SAE code without the failure type ("P0301").</summary>
    public string Code => DTC.Length >= 5 ? DTC[..5] : DTC;

    /// <summary>The numeric part of the code ("0301").</summary>
    public string CodeNumber => Code.Length > 1 ? Code[1..] : Code;

    /// <summary>The UDS failure-type byte in hex ("FF"), or "" for a 2-byte code.</summary>
    public string FailureType => DTC.Length > 5 ? DTC[5..] : "";

    public string? ECUInfo { get; set; }

    /// <summary>The header of the ECU that reported the code.</summary>
    public byte[]? ResponseAddress { get; set; }

    /// <summary>The ELM protocol the code was read on.</summary>
    public int Protocol { get; private set; }

    public bool IsEngine { get; private set; }

    /// <summary>The status byte (ISO 14229 bits); setting it refreshes the status texts and flags.</summary>
    public int MilCodeStatus
    {
        get => milCodeStatus;
        set
        {
            milCodeStatus = value;
            StatusTexts = DTCStatusHelper.StatusNames(value).ToList();
            Status = string.Join(" ", DTCStatusHelper.StatusShortNames(value));
        }
    }

    /// <summary>The status bits' short names, space separated ("CDTC WIR").</summary>
    public string Status { get; private set; } = "";

    /// <summary>The status bits as texts ("Confirmed", "Warning lamp on").</summary>
    public List<string> StatusTexts { get; private set; } = [];

    public bool MalfunctionIndicatorLight => (milCodeStatus & DTCStatusHelper.WarningIndicatorRequested) != 0;

    public bool Pending => (milCodeStatus & DTCStatusHelper.PendingDTC) != 0;

    /// <summary>Stored (confirmed) but not failing now.</summary>
    public bool History => (milCodeStatus & DTCStatusHelper.ConfirmedDTC) != 0 && (milCodeStatus & DTCStatusHelper.TestFailed) == 0;

    /// <summary>A permanent code (mode 0A): clearing does not remove it.</summary>
    public bool PreventReset { get; set; }

    /// <summary>A code in a range SAE J2012 keeps reserved (B3xxx, C3xxx, U3xxx).</summary>
    public bool Reserved => DTC.Length >= 2 && DTC[0] is 'B' or 'C' or 'U' && DTC[1] == '3';

    public bool Show { get; set; } = true;

    public string? Description { get; set; }
    public string? System { get; set; }
    public string? Manufacturer { get; set; }
    public string? PossibleCause { get; set; }
    public object? Definition { get; set; }
    public string CodeDeatails { get; set; } = "";
    public List<string> SplittedCodeDeatails { get; set; } = [];
    public List<string> SplittedStatusCode { get; set; } = [];
    public ObservableCollection<BrandAndDescription> DTCStatuses { get; set; } = [];

    public string CountryImgUrl { get; set; } = "";
    public double CountryImgBottom { get; set; }
    public double CountryImgWidth { get; set; }
    public double CountryImgHeight { get; set; }

    /// <summary>
    /// Decodes the code: bytes 0-1 are the SAE code (bits 15-14 the letter P/C/B/U, 13-12 the
    /// first digit, then three hex digits), a third byte the UDS failure type; status is the
    /// status byte. The description and system come from the code table.
    /// </summary>
    public void SetDtcInfo(byte[] code, bool isEngine, int protocol, int status)
    {
        DTC = code.Length >= 2 ? DTC_SAE.CodeText(code[0], code[1]) + (code.Length >= 3 ? code[2].ToString("X2") : "") : "?";
        IsEngine = isEngine;
        Protocol = protocol;
        MilCodeStatus = status;
        var (system, description) = DTCDescriptions.Lookup(Code);
        System = system;
        Description = description;
    }

    /// <summary>The same code from the same ECU (or one of them unknown), whatever the status; a code without its failure-type byte ("P0301", mode 03) is the same as with it ("P030100", UDS 19).</summary>
    public bool MayEqual(DTCItemV2 other) =>
        other != null && (other.DTC == DTC || other.DTC == Code || other.Code == DTC)
        && (ResponseAddress == null || other.ResponseAddress == null || ResponseAddress.SequenceEqual(other.ResponseAddress));

    public override string ToString() =>
        string.IsNullOrEmpty(Description) || Description == DTC ? DTC + (Status.Length > 0 ? $" [{Status}]" : "")
        : $"{DTC} {Description}" + (Status.Length > 0 ? $" [{Status}]" : "");
}
