namespace CarScannerMaui.ABRP;

/// <summary>Which field of an AbrpTelemetryPoint holds its reading.</summary>
public enum AbrpTelemetryValueKind
{
    Double,
    Int,
    StringDouble,
}
