/*
 * Makes a grid row react to presses reported through ISettingsGestureSink: a press shrinks it to
 * the pressed scale, a release runs the configured tap action and then scales it back, and a
 * cancel only scales it back. The constructor hands the grid to a SettingsGestureController and
 * attaches it, and OnNativeGestureAttached then makes the grid input-visible and enabled. The
 * long-press action, its availability predicate, the long-press duration and the tap movement
 * threshold are kept here for internal callers. Subclasses supply the actions through
 * ConfigureGesture.
 */
using Microsoft.Maui.Graphics;
using System;
using System.Threading.Tasks;

namespace CarScannerMaui.Controls;

public class SettingsGestureGrid : Grid, ISettingsGestureSink
{
    #region Field

    private bool _isAnimationEnabled = true;
    private bool _ignoreInteractiveChildren = false;

    /// <summary>
    /// Scale used while pressed: 0.98 shrinks the row to 98% of its size over
    /// _pressAnimationDuration milliseconds.
    /// </summary>
    private double _pressedScale = 0.98;
    private uint _pressAnimationDuration = 90;
    private uint _releaseAnimationDuration = 120;

    private double _tapMovementThreshold = 12;
    private double _longPressMovementThreshold = 8;
    private TimeSpan _longPressDuration = TimeSpan.FromMilliseconds(700);

    private Func<Task>? _tapAction;
    private Func<bool>? _hasLongPressAction;
    private Func<Task>? _longPressAction;

    private readonly SettingsGestureController _gestureController;

    #endregion

    /// <summary>The row takes its presses from its gesture controller as soon as it exists.</summary>
    public SettingsGestureGrid()
    {
        _gestureController = new SettingsGestureController(this);
        _gestureController.Attach();
    }

    internal SettingsGestureController GestureController => _gestureController;

    internal double TapMovementThresholdValue => _tapMovementThreshold;

    internal TimeSpan LongPressDurationValue => _longPressDuration;

    /// <summary>
    /// True only when a long-press action exists and the predicate agrees; with no predicate
    /// stored, the null-coalescing gives false, so before ConfigureGesture is called this is false.
    /// </summary>
    internal bool HasLongPressAction => _longPressAction != null && (_hasLongPressAction?.Invoke() ?? false);

    /// <summary>
    /// Returns a completed task when no long-press action is set, so callers can always await the
    /// result.
    /// </summary>
    internal Task RunLongPressAction() => _longPressAction?.Invoke() ?? Task.CompletedTask;

    #region Public Properties

    /// <summary>
    /// The tuning properties are write-only; each setter just stores its field, and the new value
    /// is read at the next press, release or query.
    /// </summary>
    public bool IsAnimationEnabled
    {
        set => _isAnimationEnabled = value;
    }

    public bool IgnoreInteractiveChildren
    {
        set => _ignoreInteractiveChildren = value;
    }

    public double PressedScale
    {
        set => _pressedScale = value;
    }

    public uint PressAnimationDuration
    {
        set => _pressAnimationDuration = value;
    }

    public uint ReleaseAnimationDuration
    {
        set => _releaseAnimationDuration = value;
    }

    public double TapMovementThreshold
    {
        set => _tapMovementThreshold = value;
    }

    public double LongPressMovementThreshold
    {
        set => _longPressMovementThreshold = value;
    }

    public TimeSpan LongPressDuration
    {
        set => _longPressDuration = value;
    }

    /// <summary>
    /// Sets both movement thresholds at once, e.g. 10 makes tap and long-press tolerance both 10.
    /// </summary>
    public double GestureMovementThreshold
    {
        set
        {
            _tapMovementThreshold = value;
            _longPressMovementThreshold = value;
        }
    }

    #endregion

    #region Gesture Configuration

    /// <summary>
    /// Configure gesture handling with a tap action, and optionally a long-press action.
    /// </summary>
    /// <param name="hasLongPressAction">A function that returns whether a long-press action exists. If null, it checks if longPressAction is not null.</param>
    internal void ConfigureGesture(
        Func<Task> tapAction,
        Func<bool>? hasLongPressAction = null,
        Func<Task>? longPressAction = null)
    {
        _tapAction = tapAction;
        // Without an explicit predicate, the default lambda captures the longPressAction argument,
        // so it reports true exactly when a long-press action was passed.
        _hasLongPressAction = hasLongPressAction ?? (() => longPressAction != null);
        _longPressAction = longPressAction;
    }

    #endregion

    internal void StartPressAnimation()
    {
        if (!_isAnimationEnabled)
            return;

        this.ScaleTo(_pressedScale, _pressAnimationDuration, Easing.CubicOut);
    }

    internal void ResetVisualState()
    {
        TryResetScale();
    }

    #region Event Handler

    private void TryResetScale()
    {
        // prevent from overlap animation if user pressing quickly
        this.AbortAnimation(nameof(SettingsGestureGrid));
        // With animations off, the scale snaps straight to 1 instead of animating back.
        if (_isAnimationEnabled) this.ScaleTo(1, _releaseAnimationDuration, Easing.CubicOut);
        else Scale = 1;
    }

    #endregion

    // ===== ISettingsGestureSink =====

    #region Interface API

    void ISettingsGestureSink.OnNativeGestureAttached()
    {
        // Makes the grid hit-testable and enabled once native gestures are attached, so presses
        // reach it.
        InputTransparent = false;
        IsEnabled = true;
    }

    void ISettingsGestureSink.OnNativeGestureDetached()
    {
    }

    void ISettingsGestureSink.OnNativePointerPressed(Point gesturePoint)
    {
        // Only the press animation is skipped here; the release handler still runs the tap action.
        if (_ignoreInteractiveChildren)
        {
            return;
        }

        StartPressAnimation();
    }

    void ISettingsGestureSink.OnNativePointerMoved(Point gesturePoint)
    {
    }

    /// <summary>
    /// Declared async void to match the void sink method; the finally restores the scale whether
    /// the tap action completes or throws, and a thrown exception then escapes this handler.
    /// </summary>
    async void ISettingsGestureSink.OnNativePointerReleased(Point gesturePoint)
    {
        try
        {
            await (_tapAction?.Invoke() ?? Task.CompletedTask);
        }
        finally
        {
            ResetVisualState();
        }
    }

    void ISettingsGestureSink.OnNativePointerCanceled()
    {
        ResetVisualState();
    }

    #endregion Interface API
}
