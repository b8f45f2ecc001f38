using SkiaSharp;

namespace CarScannerMaui.Controls;

/// <summary>How SkiaFonts finds its typefaces: the app's packaged font files, else a system face.</summary>
internal static partial class SkiaFonts
{
    private static SKTypeface? _monospaceFontCustom;

    /// <summary>The monospace face for aligned digits (the system's monospace family).</summary>
    public static SKTypeface MonospaceFontCustom =>
        _monospaceFontCustom ??= SKTypeface.FromFamilyName("monospace") ?? SKTypeface.Default;

    /// <summary>
    /// The font at path, looked up as an embedded font of the app (by file name) and then as a file;
    /// a font that is missing or unreadable gives the monospace face when forceMono, else null.
    /// </summary>
    public static SKTypeface? LoadTypeFace(string path, bool forceMono)
    {
        SKTypeface? typeface = null;
        var assembly = typeof(SkiaFonts).Assembly;
        using (var stream = assembly.GetManifestResourceStream(Path.GetFileName(path)))
        {
            if (stream is { Length: > 0 })
                typeface = SKTypeface.FromStream(stream);
        }
        if (typeface == null && File.Exists(path) && new FileInfo(path).Length > 0)
            typeface = SKTypeface.FromFile(path);
        return typeface ?? (forceMono ? MonospaceFontCustom : null);
    }
}
