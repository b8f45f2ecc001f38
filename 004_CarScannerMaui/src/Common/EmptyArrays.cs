using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2;
using ZLinq;

namespace CarScannerMaui.Common;


/// <summary>
/// Кэшированные статические массивы, используемые в модели
/// </summary>
public static class EmptyArrays
{
    /// <summary>
    /// A zero-length array has no elements to change, so one instance can be shared by all callers.
    /// </summary>
    public static readonly byte[] EmptyByteArray = [];

    public static readonly string[] EmptyStringArray = [];

    public static readonly char[] EmptyChargArray = [];
}
