// Stand-in for CommunityToolkit.Maui.Views.Popup<T>: headless, a popup is shown by pushing a
// ContentPage holding it modally on the current window's page Navigation, and closed by popping
// that page; the awaited show call (PopupExtensions.ShowPopupAsync) completes with the close result.
namespace CommunityToolkit.Maui.Views;

public class Popup<T> : ContentView
{
    PopupPage? page;
    TaskCompletionSource<T?>? closed;

    public bool CanBeDismissedByTappingOutsideOfPopup { get; set; } = true;

    internal async Task<T?> ShowAsync()
    {
        if (page is not null)
            throw new InvalidOperationException("The popup is already shown.");

        var navigation = Application.Current!.Windows[0].Page!.Navigation;
        closed = new TaskCompletionSource<T?>();
        page = new PopupPage(this, OnBack);
        Application.Current.ModalPopped += OnModalPopped;
        await navigation.PushModalAsync(page, false);
        return await closed.Task;
    }

    public async Task CloseAsync(T result, CancellationToken token = default)
    {
        var shown = page;
        if (shown is null)
            return;

        // Popped here, so the result is not taken for a dismissal by OnModalPopped.
        Application.Current!.ModalPopped -= OnModalPopped;
        var navigation = Application.Current.Windows[0].Page!.Navigation;
        if (navigation.ModalStack.Count > 0 && navigation.ModalStack[^1] == shown)
            await navigation.PopModalAsync(false);
        Finish(result);
    }

    // Back on the popup's page (the host's "back") dismisses it with no result, where allowed.
    bool OnBack()
    {
        if (CanBeDismissedByTappingOutsideOfPopup)
            _ = CloseAsync(default!);
        return true;
    }

    // The page popped by someone else (the host) ends the popup with no result.
    void OnModalPopped(object? sender, ModalPoppedEventArgs e)
    {
        if (e.Modal == page)
            Finish(default);
    }

    void Finish(T? value)
    {
        if (page is null)
            return;
        Application.Current!.ModalPopped -= OnModalPopped;
        page.Content = null;
        page = null;
        closed!.TrySetResult(value);
    }
}

sealed class PopupPage : ContentPage
{
    readonly Func<bool> onBack;

    public PopupPage(View popup, Func<bool> onBack)
    {
        Content = popup;
        this.onBack = onBack;
    }

    protected override bool OnBackButtonPressed()
    {
        return onBack();
    }
}
