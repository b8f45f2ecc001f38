using System.Windows.Input;

namespace CarScannerMaui.Controls;

/// <summary>
/// What a settings row reports when it is tapped or long-pressed: the command runs with its
/// parameter (when it can execute), then the event is raised. SettingsEntryItemBase keeps one for
/// taps and one for long presses; SettingsVerticalItemBase's Main reports both.
/// </summary>
public sealed class SettingsGestureReport : Behavior<VisualElement>
{
    public event EventHandler? Tapped;
    public event EventHandler? LongPressed;

    public ICommand? Command { get; set; }
    public object? CommandParameter { get; set; }
    public ICommand? LongPressCommand { get; set; }
    public object? LongPressCommandParameter { get; set; }

    public void OnTapped()
    {
        Run(Command, CommandParameter);
        Tapped?.Invoke(this, EventArgs.Empty);
    }

    public void OnLongPressed()
    {
        Run(LongPressCommand, LongPressCommandParameter);
        LongPressed?.Invoke(this, EventArgs.Empty);
    }

    private static void Run(ICommand? command, object? parameter)
    {
        if (command?.CanExecute(parameter) == true)
            command.Execute(parameter);
    }
}

/// <summary>The numeric rows' slider: its value snaps to StepFrequency steps from Minimum.</summary>
public class SettingsSlider : Slider
{
    private double _stepFrequency;

    public SettingsSlider() => Loaded += (_, _) => IsInitialized = true;

    /// <summary>True once the slider is loaded into the page.</summary>
    public bool IsInitialized { get; private set; }

    public double StepFrequency
    {
        get => _stepFrequency;
        set
        {
            _stepFrequency = value;
            Value = Snap(Value);
        }
    }

    protected override void OnPropertyChanged(string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        if (propertyName == nameof(Value) && _stepFrequency > 0)
        {
            var snapped = Snap(Value);
            if (snapped != Value)
                Value = snapped;
        }
    }

    private double Snap(double value) =>
        _stepFrequency > 0 ? Math.Clamp(Minimum + Math.Round((value - Minimum) / _stepFrequency) * _stepFrequency, Minimum, Maximum) : value;
}

/// <summary>The long text rows' editor; HasBorder false asks the platform view for no frame or underline.</summary>
public class SettingsEditor : Editor
{
    public bool HasBorder { get; set; } = true;
}
