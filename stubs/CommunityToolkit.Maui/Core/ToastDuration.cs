// Stand-in for CommunityToolkit.Maui.Core: how long a toast stays up.
namespace CommunityToolkit.Maui.Core;

public enum ToastDuration
{
    Short,
    Long
}
