using CarScannerMaui.OBD2;

namespace CarScannerMaui.ECUModels;

/// <summary>The KWP unit's commands: AT lines as they are, the others to its K-line header.</summary>
partial class BaseKWPECU
{
    public override OBDRequest GetRequestForCommand(string cmd)
    {
        var text = (cmd ?? "").Replace(" ", "").ToUpperInvariant();
        if (!text.All(Uri.IsHexDigit))
            return new OBDRequest(text) { MAX_TRY_COUNT = 1 };
        // Each command is parsed alone through a one-command configuration that carries this
        // unit's protocol, headers and tester address. The first request is taken.
        var request = OBDRequest.ParseReadDTCRequests(new ELM_configuration
        {
            Protocol = Protocol,
            RequestHeader = RequestHeader,
            ResponseHeader = ResponseHeader,
            TesterAddress = TesterAddress,
            ReadDTCCommands = [text],
        }, this)[0];
        return request;
    }

    public override void Reset()
    {
        base.Reset();
        // After the base reset, ECUInfo falls back to Name only when it is null.
        ECUInfo ??= Name;
        DTCCollection.Clear();
    }
}
