using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.ECUModels;

/// <summary>How a unit showed itself in the last scan.</summary>
public enum ECUUnitType
{
    Unknown,
    /// <summary>It answered.</summary>
    Good,
    /// <summary>It did not answer.</summary>
    NotResponding,
}

/// <summary>One control unit whose trouble codes are read and cleared (BaseECU and the brand tables).</summary>
public interface IECU
{
    string Name { get; }
    string ShortName { get; }
    int Protocol { get; }
    string RequestHeader { get; }
    string ResponseHeader { get; }
    string ExtendedAddress { get; }
    string TesterAddress { get; }
    List<string> ReadDTCCommands { get; }
    List<string> ClearDTCCommands { get; }
    List<string> OpenSessionCommands { get; }
    List<string> CloseSessionCommands { get; }
    Dictionary<string, string> IdentsASCII { get; }
    Dictionary<string, string> IdentsHEX { get; }
    ELMFormat ELMFormat { get; }
    bool Highlighted { get; set; }
    bool ECUExists { get; }
    bool IsSelected { get; set; }
    /// <summary>The codes of the last read.</summary>
    List<DTCItemV2> DTCCollection { get; }
    string ECUInfo { get; set; }
    ECUUnitType UnitType { get; }
    /// <summary>The unit's address (its response header as a number), to sort units by.</summary>
    int ECUPort { get; }

    Task ReadDTCAsync(IEnumerable<IECU> otherECUs, Action badELMDetectedCallback, CancellationToken token);

    /// <summary>Opens the unit's session, sends its clear commands, closes the session; true when the unit confirmed a clear.</summary>
    Task<bool> ClearDTCAsync(CancellationToken token);

    OBDRequest GetRequestForCommand(string cmd);

    void Reset();

    void UpdateCollection();
}
