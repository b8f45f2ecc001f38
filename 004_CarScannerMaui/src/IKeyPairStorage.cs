/*
 * Contract for keeping bool, string, long and double values under string keys, with a Get and Set
 * pair per type plus KeyExists. It fixes no behavior for a missing key, so callers can check
 * KeyExists before reading.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui;

public interface IKeyPairStorage
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    bool KeyExists(string key);

    [MethodImpl(MethodImplOptions.NoInlining)]
    bool GetBool(string key);

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetBool(string key, bool b);

    [MethodImpl(MethodImplOptions.NoInlining)]
    string GetString(string key);

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetString(string key, string s);

    [MethodImpl(MethodImplOptions.NoInlining)]
    long GetLong(string key);

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetLong(string key, long l);

    [MethodImpl(MethodImplOptions.NoInlining)]
    double GetDouble(string key);

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetDouble(string key, double d);
}
