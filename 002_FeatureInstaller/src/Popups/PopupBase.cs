/*
 * Base for Mopups popups that store a result callback and a close callback with their states,
 * invoke one, then pop the top popup. Callers pass initial state and register callbacks before
 * showing. A static counter lets only the bottom popup of a stack set the tinted background.
 */
using Mopups.Pages;
using Mopups.Services;

namespace FeatureInstaller.Popups;

public abstract class PopupBase : PopupPage
{
    /// <summary>
    /// Shared by every popup instance. With two stacked popups, the first sees 0 and gets the
    /// background while the second sees 1.
    /// </summary>
    static int Depth;

    /// <summary>
    /// Stored untyped, so RaiseOnResult casts it back and skips the call when the registered
    /// delegate shape differs.
    /// </summary>
    protected object ResultAction;
    protected object ResultState;

    protected Action<object> CloseAction;
    protected object CloseState;

    protected virtual void Initialize(object state) { }

    public void SetInitialState(object state)
    {
        Initialize(state);
    }

    protected override void OnAppearing()
    {
        if (Depth++ == 0)
            BackgroundColor = Color.FromArgb("#80000000");
        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        Depth--;
    }

    internal void OnResult(Action<object> action, object state = null)
    {
        ResultAction = action;
        ResultState = state;
    }

    internal void OnResult<T>(Action<T, object> action, object state = null)
    {
        ResultAction = action;
        ResultState = state;
    }

    internal void OnClose(Action<object> action)
    {
        CloseAction = action;
    }

    internal void OnClose(Func<object, Task> action)
    {
        CloseAction = async s => await action.Invoke(s);
    }

    protected async Task RaiseOnResult()
    {
        (ResultAction as Action<object>)?.Invoke(ResultState);
        await MopupService.Instance.PopAsync();
    }

    protected async Task RaiseOnResult<T>(T result)
    {
        (ResultAction as Action<T, object>)?.Invoke(result, ResultState);
        await MopupService.Instance.PopAsync();
    }

    protected virtual async void CloseButton_OnClicked(object sender, EventArgs e)
    {
        await ClosePopup();
    }

    protected async Task ClosePopup()
    {
        CloseAction?.Invoke(CloseState);
        await MopupService.Instance.PopAsync();
    }
}
