/*
 * Holds one gauge's computed geometry as plain public fields: canvas size and center, angle span,
 * value range, radii, stroke widths, font sizes and text positions. It has no logic, so other code
 * fills the fields in and reads them.
 */
namespace CarScannerMaui.Controls;

internal sealed class GaugeLayout
{
    public float Width, Height;
    public float Size, Cx, Cy;

    public float StartAngle, SweepAngle;
    /// <summary>
    /// The value range and tick interval are doubles in data units, while the other measures are
    /// float pixels or degrees for Skia.
    /// </summary>
    public double Min, Max, Interval;

    public float ScaleRadius, RimWidth, MajorTickStroke, RangeWidth, RangeRadius;
    public float TickLenMajor, TickLenMinor, TickStroke, LabelFontSize;

    public float LabelRadForLayout;
    public float LabelBaseGap, LabelTopBias, LabelGapFactor;

    public int StepsCeil, LabelStep;

    public float ValueFontSize, TitleFontSize, UnitsFontSize;
    public float ValueTextY;

    public float ValueTextXOffset;
    public float FillWidth, ProgressRadius;
    public float NeedleWidth, NeedleTipRadius;
    public float MinMaxRadius, MarkerSize;

    public bool IsFullCircle;
    public float RadiusInner, RadiusOuter;
    public float InnerBgRadius;
    public float TitleBottomY;

    public bool SkipMaxLabel;
}
