// Stand-in for CommunityToolkit.Maui.Core: arguments of TouchBehavior.LongPressCompleted.
namespace CommunityToolkit.Maui.Core;

public class LongPressCompletedEventArgs : EventArgs
{
}
