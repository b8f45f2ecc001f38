namespace CarScannerMaui.Common;

public static class GuidExtensions
{
    /// <summary>The Guid's 32 hex digits, without dashes or braces (upper case when asked).</summary>
    public static string ToHex(this Guid guid, bool upperCase = false) =>
        guid.ToString("N") is var text && upperCase ? text.ToUpperInvariant() : text;
}
