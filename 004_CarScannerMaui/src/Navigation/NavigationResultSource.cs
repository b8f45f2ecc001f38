namespace CarScannerMaui.Navigation;

public sealed class NavigationResultSource<TResult>
{
    /// <summary>
    /// Continuations run asynchronously, so completing the result never runs awaiting code inline.
    /// </summary>
    private readonly TaskCompletionSource<TResult> _source =
        new(TaskCreationOptions.RunContinuationsAsynchronously);

    public Task<TResult> Task => _source.Task;

    /// <summary>Completes Task with the page's result; only the first result counts.</summary>
    public void SetResult(TResult result) => _source.TrySetResult(result);
}
