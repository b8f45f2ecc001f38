namespace CarScannerMaui.Controls;

/// <summary>
/// The SkSL sources of the gauge surface shaders (SKShadersCollection compiles them on first use).
/// Each is a plain procedural pattern over the drawing's pixel coordinates.
/// </summary>
internal static class VisualDetails
{
    /// <summary>
    /// This makes a per-pixel speckle on grey 0.72 to 0.80, plus ±0.05 bands along y, with blue
    /// raised by 2%. Every shader here returns alpha 1, so the surface is opaque.
    /// </summary>
    public const string AluminiumShaderSource = @"
half4 main(float2 p) {
    float n = fract(sin(dot(floor(p), float2(12.9898, 78.233))) * 43758.5453);
    float v = 0.72 + 0.08 * n + 0.05 * sin(p.y * 0.05);
    return half4(v, v, v * 1.02, 1);
}";

    /// <summary>
    /// A slow wave, mostly along y, swings the grey between 0.05 and 0.95, with blue 0.05 higher.
    /// </summary>
    public const string ChromeShaderSource = @"
half4 main(float2 p) {
    float v = 0.5 + 0.45 * sin(p.y * 0.03) * cos(p.x * 0.01);
    return half4(v, v, v + 0.05, 1);
}";

    /// <summary>
    /// The pattern uses 6-pixel squares. Neighbouring squares ramp along x and along y in turn, so
    /// the shading meets at right angles, in greys from 0.08 to 0.20.
    /// </summary>
    public const string CarbonFiberShaderSource = @"
half4 main(float2 p) {
    float2 c = floor(p / 6.0);
    float weave = mod(c.x + c.y, 2.0);
    float2 f = fract(p / 6.0);
    float shade = weave > 0.5 ? f.x : f.y;
    float v = 0.08 + 0.12 * shade;
    return half4(v, v, v, 1);
}";

    /// <summary>
    /// The pattern alternates 16-pixel squares of grey 0.85 and 0.25.
    /// </summary>
    public const string CheckerboardShaderSource = @"
half4 main(float2 p) {
    float2 c = floor(p / 16.0);
    float v = mod(c.x + c.y, 2.0) > 0.5 ? 0.85 : 0.25;
    return half4(v, v, v, 1);
}";

    /// <summary>
    /// The noise changes with every pixel row and steps every 40 pixels across, which gives
    /// horizontal streaks in greys from 0.6 to 0.75.
    /// </summary>
    public const string BrushedMetalShaderSource = @"
half4 main(float2 p) {
    float n = fract(sin(p.y * 91.7 + floor(p.x / 40.0) * 3.1) * 43758.5453);
    float v = 0.6 + 0.15 * n;
    return half4(v, v, v, 1);
}";

    /// <summary>
    /// The rings are ellipses stretched ten times along x and rippled by a sine in x, in brown
    /// tones.
    /// </summary>
    public const string WoodGrainShaderSource = @"
half4 main(float2 p) {
    float rings = fract(length(p * float2(0.02, 0.2)) + 0.1 * sin(p.x * 0.05));
    return half4(0.45 + 0.2 * rings, 0.28 + 0.12 * rings, 0.12 + 0.05 * rings, 1);
}";

    public const string HoneycombShaderSource = @"
half4 main(float2 p) {
    float2 s = float2(1.0, 1.732);
    float2 q = p / 14.0;
    float2 a = mod(q, s) - s * 0.5;
    float2 b = mod(q - s * 0.5, s) - s * 0.5;
    float d = min(dot(a, a), dot(b, b));
    float v = 0.15 + 0.5 * smoothstep(0.15, 0.25, d);
    return half4(v, v * 0.9, v * 0.5, 1);
}";

    /// <summary>
    /// This sums three noise layers, each at double the frequency and half the weight, so the grey
    /// stays within 0 to 0.875.
    /// </summary>
    public const string PerlinNoiseShaderSource = @"
float hash(float2 p) { return fract(sin(dot(p, float2(127.1, 311.7))) * 43758.5453); }
float noise(float2 p) {
    float2 i = floor(p);
    float2 f = fract(p);
    float2 u = f * f * (3.0 - 2.0 * f);
    return mix(mix(hash(i), hash(i + float2(1, 0)), u.x), mix(hash(i + float2(0, 1)), hash(i + float2(1, 1)), u.x), u.y);
}
half4 main(float2 p) {
    float v = 0.5 * noise(p * 0.05) + 0.25 * noise(p * 0.1) + 0.125 * noise(p * 0.2);
    return half4(v, v, v, 1);
}";

    /// <summary>
    /// The last tenth of each 8-pixel cell, 0.8 pixels, is drawn as a 0.4 line on a 0.1 ground.
    /// </summary>
    public const string FineGridShaderSource = @"
half4 main(float2 p) {
    float2 g = step(float2(0.9), fract(p / 8.0));
    float v = 0.1 + 0.3 * max(g.x, g.y);
    return half4(v, v, v, 1);
}";

    /// <summary>
    /// Lines run along both diagonals, every 12 units of x + y and of x - y.
    /// </summary>
    public const string DiagonalGridShaderSource = @"
half4 main(float2 p) {
    float a = step(0.9, fract((p.x + p.y) / 12.0));
    float b = step(0.9, fract((p.x - p.y) / 12.0));
    float v = 0.1 + 0.3 * max(a, b);
    return half4(v, v, v, 1);
}";
}
