// Stand-in for MR.Gestures: the event arguments of the gesture events. Sender is the view the
// gesture happened on; a handler sets Handled to say it used the gesture.
using Microsoft.Maui.Graphics;

namespace MR.Gestures;

public class BaseGestureEventArgs : System.EventArgs
{
    public BaseGestureEventArgs(object sender) => Sender = sender;

    public object Sender { get; }

    public bool Handled { get; set; }
}

public class DownUpEventArgs(object sender) : BaseGestureEventArgs(sender);

public class TapEventArgs(object sender) : BaseGestureEventArgs(sender);

public class LongPressEventArgs(object sender) : BaseGestureEventArgs(sender);

public class PanEventArgs(object sender, Point totalDistance) : BaseGestureEventArgs(sender)
{
    /// <summary>How far the finger has moved since the pan began.</summary>
    public Point TotalDistance { get; } = totalDistance;
}
