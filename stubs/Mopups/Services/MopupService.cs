// Stand-in for Mopups: MopupService keeps the stack of open popups and shows each one by pushing it
// modally on the current window's page (Application.Current.Windows[0].Page.Navigation), so a host
// that shows the top of the modal stack shows the popup. PopAsync pops it again.
using Mopups.Pages;

namespace Mopups.Services;

public class MopupService
{
    public static MopupService Instance { get; } = new MopupService();

    readonly List<PopupPage> _stack = new();

    public IReadOnlyList<PopupPage> PopupStack => _stack.AsReadOnly();

    public async Task PushAsync(PopupPage page, bool animate = true)
    {
        ArgumentNullException.ThrowIfNull(page);
        if (_stack.Contains(page))
            throw new InvalidOperationException("The popup is already open.");

        _stack.Add(page);
        try
        {
            await CurrentNavigation().PushModalAsync(page, animate);
        }
        catch
        {
            _stack.Remove(page);
            throw;
        }
    }

    public async Task PopAsync(bool animate = true)
    {
        if (_stack.Count == 0)
            throw new InvalidOperationException("No popup is open.");

        var page = _stack[^1];
        var navigation = CurrentNavigation();
        if (navigation.ModalStack.Count == 0 || navigation.ModalStack[^1] != page)
            throw new InvalidOperationException("The top popup is not the top modal page of the window.");

        _stack.RemoveAt(_stack.Count - 1);
        await navigation.PopModalAsync(animate);
    }

    static INavigation CurrentNavigation()
    {
        var page = Application.Current?.Windows.FirstOrDefault()?.Page
            ?? throw new InvalidOperationException("There is no window page to show a popup on.");
        return page.Navigation;
    }
}
