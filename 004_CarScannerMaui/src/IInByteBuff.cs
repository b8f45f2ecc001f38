using CarScannerMaui.Common;

namespace CarScannerMaui;

/// <summary>The byte input that IInWindowStream (ApkSigner.cs) builds on; nothing in the project uses its members.</summary>
[BabelRename]
internal interface IInByteBuff
{
}
