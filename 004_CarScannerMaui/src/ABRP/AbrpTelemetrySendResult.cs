/*
 * Outcome of one send. Success is true for a 2xx response or an empty batch, and IsEmpty only in
 * the empty case. HttpStatusCode is set only when a response arrived, and Error holds the body of
 * a failed response. default(AbrpTelemetrySendResult) reads as a failure with no status, which the
 * buffer uses after exceptions.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.ABRP;

public readonly struct AbrpTelemetrySendResult
{
    readonly bool _success;
    readonly bool _isEmpty;
    readonly int? _httpStatusCode;
    readonly string _error;
    
    public bool Success
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _success; }
    }
    
    public bool IsEmpty
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _isEmpty; }
    }
    
    public int? HttpStatusCode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _httpStatusCode; }
    }
    
    public string Error
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _error; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AbrpTelemetrySendResult(bool success, bool isEmpty, int? httpStatusCode, string error)
    {
        _success = success;
        _isEmpty = isEmpty;
        _httpStatusCode = httpStatusCode;
        _error = error;
    }
}
