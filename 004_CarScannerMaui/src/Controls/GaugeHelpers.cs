using SkiaSharp;
using SkiaSharp.HarfBuzz;
using SkiaSharp.Views.Maui;

namespace CarScannerMaui.Controls;

/// <summary>How a circular gauge shows its values and texts.</summary>
public enum DashboardGaugeType
{
    SingleValue, CenteredProgressCircle, CenteredProgressCircleWithCirclesAndBetterText, CenteredProgressCircleWithPointer,
    CenteredProgressCircleWithBlocks, CircularSemicircularLT, CircularSemicircularRT, CircularSemicircularLB, CircularSemicircularRB,
    SemicircularLTWithCirclesAndBetterText, SemicircularRTWithCirclesAndBetterText, SemicircularLBWithCirclesAndBetterText,
    SemicircularRBWithCirclesAndBetterText,
}

/// <summary>The outline a surface shader is fitted to.</summary>
public enum GaugeShape { Normal }

/// <summary>Points on circles; angles in degrees as Skia draws arcs (0 at 3 o'clock, clockwise).</summary>
internal static class GeometryUtils
{
    public static void GetPosOnCircle(float radius, float cx, float cy, float angleDeg, out float x, out float y)
    {
        double a = angleDeg * Math.PI / 180.0;
        x = cx + radius * (float)Math.Cos(a);
        y = cy + radius * (float)Math.Sin(a);
    }

    public static void GetPosOnCircle0(float radius, float cx, float cy, float angleDeg, out float x, out float y) =>
        GetPosOnCircle(radius, cx, cy, angleDeg, out x, out y);

    /// <summary>
    /// The point angleFromStart degrees along the scale from its start angle: clockwise, or anticlockwise for an
    /// inverted gauge.
    /// </summary>
    public static void GetCirclePoint(float cx, float cy, float radius, double angleFromStart, bool unused, bool inverted, Rect bounds, float startAngle, out float x, out float y) =>
        GetPosOnCircle(radius, cx, cy, (float)(inverted ? startAngle - angleFromStart : startAngle + angleFromStart), out x, out y);

    /// <summary>The baseline that puts a text's middle (capHeight below its top) on y.</summary>
    public static void GetCenteredYFromBottom(out float x, out float y, string text, SKFont font, float x0, float y0, float capHeight, float fx, float fy)
    {
        x = x0;
        y = y0 + capHeight;
    }
}

/// <summary>Where a circular gauge's parts go in its canvas.</summary>
internal static class GaugeLayoutEngine
{
    public const float GaugeBorderStrokeWidth = 2f;

    public static void InitialGaugePositions(SKImageInfo info, GaugeShapeType shapeType, out GaugeLayout layout)
    {
        float size = Math.Min(info.Width, info.Height);
        float radius = size * 0.45f;
        layout = new GaugeLayout
        {
            Width = info.Width,
            Height = info.Height,
            Size = size,
            Cx = info.Width / 2f,
            Cy = info.Height / 2f,
            ScaleRadius = radius,
            RadiusOuter = radius * 0.97f,
            RadiusInner = radius * 0.88f,
            RimWidth = shapeType == GaugeShapeType.EnclosedCircle ? GaugeBorderStrokeWidth : 0,
            ValueTextY = info.Height / 2f + radius * 0.45f,
            TitleBottomY = info.Height / 2f - radius * 0.3f,
            FillWidth = radius * 0.4f,
        };
    }

    public static SKTypeface? GetTypefaceForText(string text, string family) =>
        string.IsNullOrEmpty(text) ? null : SKFontManager.Default.MatchCharacter(family, char.ConvertToUtf32(text, 0));
}

internal static class ColorExtensions
{
    /// <summary>The colour set for a part, or the tile colour's complement when none is set.</summary>
    public static Color GetComplementaryColor(SKColor baseColor, Color? color) =>
        color ?? new SKColor((byte)(255 - baseColor.Red), (byte)(255 - baseColor.Green), (byte)(255 - baseColor.Blue), baseColor.Alpha).ToColor();
}

internal static class ColorsHelper
{
    /// <summary>The surface shader of a part (none for the plain colour).</summary>
    public static SKShader? GetShader(ShadersCollection shader, SKPaint paint, float width, float height, SKColor color, object? extra, GaugeShape shape, bool inverse = false) =>
        shader switch
        {
            ShadersCollection.Aluminium => SKShadersCollection.AluminiumShader,
            ShadersCollection.Chrome => SKShadersCollection.ChromeShader,
            ShadersCollection.CarbonFiber => SKShadersCollection.CarbonFiberShader,
            ShadersCollection.Checkerboard => SKShadersCollection.CheckerboardShader,
            ShadersCollection.BrushedMetal => SKShadersCollection.BrushedMetalShader,
            ShadersCollection.WoodGrain => SKShadersCollection.WoodGrainShader,
            ShadersCollection.Honeycomb => SKShadersCollection.HoneycombShaderShader,
            ShadersCollection.PerlinNoise => SKShadersCollection.PerlinNoiseShader,
            ShadersCollection.FineGrid => SKShadersCollection.FineGridShader,
            ShadersCollection.DiagonalGrid => SKShadersCollection.DiagonalGridShader,
            _ => null,
        };
}

internal static class ShapedTextExtensions
{
    /// <summary>Draws text shaped by HarfBuzz, one shaper per typeface kept in cache.</summary>
    public static void DrawShapedText(this SKCanvas canvas, Dictionary<IntPtr, SKShaper> cache, string text, float x, float y, SKTextAlign align, SKFont font, SKPaint paint)
    {
        var typeface = font.Typeface ?? SKTypeface.Default;
        if (!cache.TryGetValue(typeface.Handle, out var shaper))
            cache[typeface.Handle] = shaper = new SKShaper(typeface);
        canvas.DrawShapedText(shaper, text, x, y, align, font, paint);
    }
}
