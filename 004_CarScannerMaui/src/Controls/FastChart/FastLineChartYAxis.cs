/*
 * Settings for one value (Y) axis of the chart. Every setter except the three colour properties
 * raises OnChanged on each assignment, even when the value is unchanged. The drawable shows an
 * axis only when IsVisible is true. It uses ManualStep instead of its automatic step when
 * ManualStep is positive, and falls back to a 10 px font when LabelFontSize is 0 or less.
 */
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;
using NO = System.Runtime.CompilerServices.MethodImplOptions;

namespace CarScannerMaui.Controls.FastChart;

public class FastLineChartYAxis
{
    /// <summary>
    /// Subscribers run on the thread that assigned the property.
    /// </summary>
    public event Action? OnChanged {[MethodImpl(NO.NoInlining)] add => _onChanged += value; [MethodImpl(NO.NoInlining)] remove => _onChanged -= value; }

    /// <summary>
    /// The colour properties raise no OnChanged when assigned.
    /// </summary>
    public Color  AxisLineColor            { get; set; }
    public double AxisLineThickness        { get => _axisLineThickness; [MethodImpl(NO.NoInlining)] set { _axisLineThickness   = value; _onChanged?.Invoke(); } }
    public Color  GridLineColor            { get; set; }
    public double GridLineThickness        { get => _gridLineThickness; [MethodImpl(NO.NoInlining)] set { _gridLineThickness   = value; _onChanged?.Invoke(); } }
    public Color  LabelColor               { get; set; }
    public double LabelFontSize            { get => _labelFontSize; [MethodImpl(NO.NoInlining)] set { _labelFontSize       = value; _onChanged?.Invoke(); } }
    public string LabelFormat              { get => _labelFormat; [MethodImpl(NO.NoInlining)] set {       _labelFormat   = value; _onChanged?.Invoke(); } }
    public double ManualMin                { get => _manualMin; [MethodImpl(NO.NoInlining)] set { _manualMin           = value; _onChanged?.Invoke(); } }
    public double ManualMax                { get => _manualMax; [MethodImpl(NO.NoInlining)] set { _manualMax           = value; _onChanged?.Invoke(); } }
    /// <summary>
    /// Only a value above 0 on a visible axis replaces the automatic step; 0 or a negative value
    /// keeps the automatic choice.
    /// </summary>
    public double ManualStep               { get => _manualStep; [MethodImpl(NO.NoInlining)] set { _manualStep          = value; _onChanged?.Invoke(); } }
    /// <summary>
    /// Defaults to false, so a new axis draws no labels or grid until this is set.
    /// </summary>
    public bool   IsVisible                { get => _isVisible; [MethodImpl(NO.NoInlining)] set { _isVisible           = value; _onChanged?.Invoke(); } }
    public string Units                    { get => _Units; [MethodImpl(NO.NoInlining)] set { _Units               = value; _onChanged?.Invoke(); } }

    // Приватные поля
    private Action? _onChanged;
    private double _axisLineThickness;
    private double _gridLineThickness;
    /// <summary>
    /// Defaults to 0, which the drawable replaces with a 10 px font.
    /// </summary>
    private double _labelFontSize;
    /// <summary>
    /// The drawable accepts only F0 to F6 here; null or any other string gives F0.
    /// </summary>
    private string _labelFormat;        // строка формата, по умолчанию целое
    private double _manualMin;
    private double _manualMax;
    private double _manualStep;
    private bool   _isVisible;
    private string _Units;

    [MethodImpl(NO.NoInlining)]
    public FastLineChartYAxis() { }
}
