#if !(ANDROID && DYNAMIC_MODE) && !DEBUGMODE && !iOS

using CarScannerMaui.OBD2;
using System.Runtime.CompilerServices;
using SkiaSharp;

namespace CarScannerMaui.PIDScanner;

/// <summary>
/// OBD Scan Result - contain request string with header and response string in hex format
/// </summary>
public class OBDScanResult
{
    public string? RequestHeader
    {
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { field = value; }
    }
    public string? RequestPID { get; [MethodImpl(MethodImplOptions.NoInlining)]set; }
	public string? Response { get; [MethodImpl(MethodImplOptions.NoInlining)]set; }
}

#endif
