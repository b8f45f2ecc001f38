/*
 * Declares a static class carrying the BabelProtect attribute, with two public methods whose
 * bodies are empty; NoInlining keeps every call to them an actual method call.
 */
namespace CarScannerMaui.Common;

using CarScannerMaui.OBD2;
using CarScannerMaui.ProfilesV2;
using CarScannerMaui.Settings;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;


[BabelProtect]
public static class RuntimeObfuscationGuard
{
        [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EnsureSettingsSerializable()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EnsureProfilesSerializable()
    {
    }
}
