using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.ECUModels;

/// <summary>What every unit shares beside its read flow: its scan state, address and the clear flow.</summary>
public abstract partial class BaseECU
{
    /// <summary>Identifiers and their names, by request (service 09 and 22 keys).</summary>
    protected Dictionary<string, string> KWP2000Ident { get; } = [];

    /// <summary>Set by the reads: Good once the unit answered, NotResponding when a read got no answer.</summary>
    public ECUUnitType UnitType { get; protected set; }

    public int ECUPort =>
        int.TryParse((ResponseHeader ?? RequestHeader ?? "").Replace(" ", ""), System.Globalization.NumberStyles.HexNumber, null, out var port) ? port : int.MaxValue;

    /// <summary>Sends one command to the unit through the reader's queue and waits for the reply; null when cancelled.</summary>
    protected OBDRequest? Send(string cmd, CancellationToken token, ResponseDecodedDelegate? decoded = null)
    {
        if (token.IsCancellationRequested)
            return null;
        var request = GetRequestForCommand(cmd);
        if (decoded != null)
            request.ResponseDecoded += decoded;
        ELM327.Instance().Request(request, false, null, token);
        if (request.ElmError == ErrorDescription.UNKNOWN_COMMAND && !request.IsAtCommand)
            BadELMDetected = true;
        return request;
    }

    public virtual Task<bool> ClearDTCAsync(CancellationToken token) => Task.Run(() =>
    {
        bool cleared = false;
        foreach (var cmd in OpenSessionCommands ?? [])
            Send(cmd, token);
        foreach (var cmd in ClearDTCCommands ?? [])
        {
            string positive = OBDRequest.PositiveResponseOf(cmd);
            Send(cmd, token, (r, data, ok, header) =>
            {
                if (ok && data.Length > 0 && data[0].ToString("X2") == positive && IsMine(header))
                    cleared = true;
            });
        }
        foreach (var cmd in CloseSessionCommands ?? [])
            Send(cmd, token);
        if (cleared)
            DTCCollection.Clear();
        return cleared;
    }, token);

    /// <summary>A reply from this unit: its response header (when it has one) matches.</summary>
    protected bool IsMine(string? responseHeader) =>
        string.IsNullOrEmpty(ResponseHeader) || string.IsNullOrEmpty(responseHeader)
        || string.Equals(ResponseHeader.Replace(" ", ""), responseHeader.Replace(" ", ""), StringComparison.OrdinalIgnoreCase)
        // A K-line reply header is format, tester, unit: the unit's address is its last byte.
        || (ELMFormat == ELMFormat.ELM && responseHeader.Length >= 2 && ResponseHeader.StartsWith(responseHeader[^2..], StringComparison.OrdinalIgnoreCase));
}
