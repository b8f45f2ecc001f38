/*
 * Declares an empty internal static class that carries only the BabelProtect attribute.
 */
namespace CarScannerMaui.Common;

using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

[BabelProtect]
internal static class ObfuscatedRuntime
{
}
