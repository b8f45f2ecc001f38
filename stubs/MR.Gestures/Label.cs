// Stand-in for MR.Gestures: a Label that raises gesture events (see IGestureAwareControl).
using Microsoft.Maui.Graphics;

namespace MR.Gestures;

public class Label : Microsoft.Maui.Controls.Label, IGestureAwareControl
{
    public event EventHandler<DownUpEventArgs>? Down;
    public event EventHandler<DownUpEventArgs>? Up;
    public event EventHandler<TapEventArgs>? Tapped;
    public event EventHandler<TapEventArgs>? DoubleTapped;
    public event EventHandler<LongPressEventArgs>? LongPressing;
    public event EventHandler<LongPressEventArgs>? LongPressed;
    public event EventHandler<PanEventArgs>? Panning;
    public event EventHandler<PanEventArgs>? Panned;

    /// <summary>
    /// Only these Raise methods fire the events here; MR.Gestures raises them from platform
    /// touches.
    /// </summary>
    public bool RaiseDown() => GestureEvent.Raise(Down, new DownUpEventArgs(this));
    public bool RaiseUp() => GestureEvent.Raise(Up, new DownUpEventArgs(this));
    public bool RaiseTapped() => GestureEvent.Raise(Tapped, new TapEventArgs(this));
    public bool RaiseDoubleTapped() => GestureEvent.Raise(DoubleTapped, new TapEventArgs(this));
    public bool RaiseLongPressing() => GestureEvent.Raise(LongPressing, new LongPressEventArgs(this));
    public bool RaiseLongPressed() => GestureEvent.Raise(LongPressed, new LongPressEventArgs(this));
    public bool RaisePanning(Point totalDistance) => GestureEvent.Raise(Panning, new PanEventArgs(this, totalDistance));
    public bool RaisePanned(Point totalDistance) => GestureEvent.Raise(Panned, new PanEventArgs(this, totalDistance));
}
