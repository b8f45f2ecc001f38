namespace CarScannerMaui.Controls;

/// <summary>
/// The pointer callbacks a settings row takes from its gesture source (a platform handler, or the
/// SettingsGestureController's recognizers where none exists).
/// </summary>
public interface ISettingsGestureSink
{
    void OnNativeGestureAttached();
    void OnNativeGestureDetached();
    void OnNativePointerPressed(Point gesturePoint);
    void OnNativePointerMoved(Point gesturePoint);
    void OnNativePointerReleased(Point gesturePoint);
    void OnNativePointerCanceled();
}

/// <summary>
/// A settings row's long press as the host's screen gives it (its "hold" command calls
/// HandleHostLongPress on the row's behaviors): press, hold past the long-press time, release.
/// </summary>
public sealed class SettingsHostGestureBehavior : Behavior<SettingsGestureGrid>
{
    private readonly SettingsGestureController _controller;

    internal SettingsHostGestureBehavior(SettingsGestureController controller) => _controller = controller;

    public void HandleHostLongPress()
    {
        _controller.Pressed(Point.Zero);
        _controller.HoldNow();
        _controller.Released(Point.Zero);
    }
}
