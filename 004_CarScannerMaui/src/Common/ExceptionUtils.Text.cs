using System.Text;

namespace CarScannerMaui.Common;

public static partial class ExceptionUtils
{
    /// <summary>The exception and its inner exceptions as the crash log writes them.</summary>
    public static string ExceptionToString(Exception ex)
    {
        var sb = new StringBuilder();
        AppendException(sb, ex, 0);
        return sb.ToString();
    }
}
