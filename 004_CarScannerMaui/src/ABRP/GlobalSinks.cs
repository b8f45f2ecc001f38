using CarScannerMaui.Settings;

namespace CarScannerMaui.ABRP;

/// <summary>The ABRP credentials the client and buffer send, from the ABRP settings.</summary>
public static class GlobalSinks
{
    public static string InputABRPApiKey => SharedSettings.Instance.ABRP.AbrpApiKey;

    public static string InputABRPToken => SharedSettings.Instance.ABRP.AbrpToken;
}
