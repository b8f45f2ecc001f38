// Stand-in for CommunityToolkit.Maui: showing a popup from a page. The task completes with the
// value the popup is closed with (default when dismissed).
using CommunityToolkit.Maui.Views;

namespace CommunityToolkit.Maui.Extensions;

public static class PopupExtensions
{
    public static Task<T?> ShowPopupAsync<T>(this Page page, Popup<T> popup)
    {
        return popup.ShowAsync();
    }
}
