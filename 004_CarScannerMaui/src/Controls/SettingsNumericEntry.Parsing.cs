using System.Globalization;

namespace CarScannerMaui.Controls;

/// <summary>
/// The numeric row's parse and range rules: text is read in the current culture, then in the
/// invariant one; a committed number is kept within Minimum and Maximum (each when set).
/// </summary>
public partial class SettingsNumericEntry
{
    private static bool TryParseInput(string? text, out decimal numeric) =>
        decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out numeric)
        || decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out numeric);

    /// <summary>The pending text is kept as the editor shows it, in the current culture, so that culture is tried first.</summary>
    private bool TryParsePending(out decimal numeric) =>
        decimal.TryParse(_pendingText, NumberStyles.Number, CultureInfo.CurrentCulture, out numeric)
        || decimal.TryParse(_pendingText, NumberStyles.Number, CultureInfo.InvariantCulture, out numeric);

    /// <summary>The current Value as a number (a string value is parsed as input).</summary>
    private bool TryParseValue(out decimal numeric)
    {
        switch (GetValue(ValueProperty))
        {
            case null:
                numeric = 0;
                return false;
            case string text:
                return TryParseInput(text, out numeric);
            case IConvertible convertible:
                try
                {
                    numeric = convertible.ToDecimal(CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException)
                {
                    numeric = 0;
                    return false;
                }
            default:
                numeric = 0;
                return false;
        }
    }

    private decimal ClampValue(decimal numeric)
    {
        if (GetValue(MinimumProperty) is decimal minimum && numeric < minimum)
            numeric = minimum;
        if (GetValue(MaximumProperty) is decimal maximum && numeric > maximum)
            numeric = maximum;
        return numeric;
    }

    /// <summary>The type edits are converted to: the bound value's own, or decimal before one is bound.</summary>
    private static Type GetValueType(object? value) => value?.GetType() ?? typeof(decimal);
}
