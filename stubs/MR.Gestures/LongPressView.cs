// Stand-in for MR.Gestures: LongPressView, a ContentView meant for long presses; the project only
// imports its static members, and it has none of its own.
namespace MR.Gestures;

public class LongPressView : ContentView
{
}
