// Stand-in for MR.Gestures: what the host calls to make a gesture happen on a view, since no touch
// input exists here. Each Raise method fires its event and returns whether a handler set Handled.
// Down/Up frame a touch; LongPressing fires while the finger is held, LongPressed on release;
// Panning fires while moving, Panned when the pan ends.
using Microsoft.Maui.Graphics;

namespace MR.Gestures;

public interface IGestureAwareControl
{
    bool RaiseDown();
    bool RaiseUp();
    bool RaiseTapped();
    bool RaiseDoubleTapped();
    bool RaiseLongPressing();
    bool RaiseLongPressed();
    bool RaisePanning(Point totalDistance);
    bool RaisePanned(Point totalDistance);
}

internal static class GestureEvent
{
    internal static bool Raise<T>(EventHandler<T>? handler, T args) where T : BaseGestureEventArgs
    {
        handler?.Invoke(args.Sender, args);
        return args.Handled;
    }
}
