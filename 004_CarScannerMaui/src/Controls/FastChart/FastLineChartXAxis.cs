/*
 * Settings for the chart's X axis. The thickness, font size and format setters raise OnChanged on
 * every assignment, even when the value is unchanged, while the three colour properties raise
 * nothing. The two-argument constructor also forwards OnChanged from both Y axes to this axis's
 * subscribers.
 */
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;
using NO = System.Runtime.CompilerServices.MethodImplOptions;

namespace CarScannerMaui.Controls.FastChart;

public class FastLineChartXAxis
{
	/// <summary>
	/// Each setter invokes subscribers directly on the thread that made the assignment.
	/// </summary>
	public event Action OnChanged
    {
        [MethodImpl(NO.NoInlining)] add => _onChanged += value;
        [MethodImpl(NO.NoInlining)] remove =>           _onChanged -= value;
    }

	/// <summary>
	/// Assigning a colour raises no OnChanged.
	/// </summary>
	public Color  AxisLineColor     { get; set; }
	public double AxisLineThickness { get => _axisLineThickness; [MethodImpl(NO.NoInlining)] set { _axisLineThickness = value; _onChanged?.Invoke(); } }
    public Color  GridLineColor     { get; set; }
	public double GridLineThickness { get => _gridLineThickness; [MethodImpl(NO.NoInlining)] set { _gridLineThickness = value; _onChanged?.Invoke(); } }
	public Color  LabelColor        { get; set; }
	public double LabelFontSize     { get => _labelFontSize; [MethodImpl(NO.NoInlining)] set {       _labelFontSize = value; _onChanged?.Invoke(); } }       
	public string LabelFormat       { get => _labelFormat; [MethodImpl(NO.NoInlining)] set {          _labelFormat = value; _onChanged?.Invoke(); } }

    // Приватные поля
    private Action? _onChanged;

    private double _axisLineThickness;
    private double _gridLineThickness;
    private double _labelFontSize;
    /// <summary>
    /// Starts as null; the drawable uses F0 for X labels when this is null.
    /// </summary>
    private string _labelFormat;        // строка формата, по умолчанию целое

    [MethodImpl(NO.NoInlining)]
    public FastLineChartXAxis() { }

    /// <summary>A time axis shared by the two value axes: a change of either redraws it too.</summary>
    public FastLineChartXAxis(FastLineChartYAxis mainYAxis, FastLineChartYAxis additionalYAxis) : this()
    {
        // Each Y axis keeps these handlers, which refer to this X axis, for as long as it lives;
        // nothing here removes them.
        mainYAxis.OnChanged += () => _onChanged?.Invoke();
        additionalYAxis.OnChanged += () => _onChanged?.Invoke();
    }
}
