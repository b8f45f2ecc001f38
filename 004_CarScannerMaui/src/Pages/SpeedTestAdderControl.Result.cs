using CarScannerMaui.SpeedTest;

namespace CarScannerMaui.Pages;

/// <summary>The adder's result: the test it edits (its BindingContext) and whether it was confirmed.</summary>
public partial class SpeedTestAdderControl
{
    public SpeedTestAdderControl(ProxySpeedTest test) : this() => BindingContext = test;

    public ProxySpeedTest? Test => BindingContext as ProxySpeedTest;

    bool? _dialogResult;
    /// <summary>True for OK, false for Cancel; set once, which raises Closed.</summary>
    public bool? DialogResult
    {
        get => _dialogResult;
        private set
        {
            _dialogResult = value;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    public event EventHandler? Closed;
}
