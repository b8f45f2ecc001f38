/*
 * Hands a result to a NavigationResultSource once per controller: the first CompleteIfPending or
 * CompleteDefaultIfPending call wins, and later calls of either do nothing. Initialize must run
 * first, because a completion that starts with no source is dropped and still uses up the single
 * attempt.
 */
namespace CarScannerMaui.Navigation;

#nullable enable

/// <summary>
/// Owns the post-navigation completion path.
/// </summary>
public sealed class NavigationResultController<TResult>
{
    private NavigationResultSource<TResult>? _source;
    /// <summary>
    /// Starts at 0; Interlocked.Exchange sets it to 1 and returns the old value, so only the first
    /// caller sees 0 and proceeds.
    /// </summary>
    private int _completionStarted;

    public void Initialize(NavigationResultSource<TResult> source)
    {
        _source = source;
    }

    public void CompleteDefaultIfPending()
    {
        if (Interlocked.Exchange(ref _completionStarted, 1) == 1)
            return;

        _ = CompleteWithAnimationAsync(animate: true, result: default!);
    }

    public void CompleteIfPending(TResult result)
    {
        if (Interlocked.Exchange(ref _completionStarted, 1) == 1)
            return;

        _ = CompleteWithAnimationAsync(animate: false, result: result);
    }

    private async Task CompleteWithAnimationAsync(bool animate, TResult result)
    {
        NavigationResultSource<TResult>? source = _source;

        if (source is null)
            return;

        try
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                if (animate)
                    await Task.Delay(TimeSpan.FromMilliseconds(350));

                source.SetResult(result);
            });
        }
        catch
        {
            // If dispatching to the main thread or SetResult throws, the source is still given the
            // default value.
            source.SetResult(default!);
        }
    }
}
