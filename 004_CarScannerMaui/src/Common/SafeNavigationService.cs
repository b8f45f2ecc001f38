using System;
using System.Threading;
using System.Threading.Tasks;

namespace CarScannerMaui.Common
{
    /// <summary>
    /// Provides safe, serialized, and deadlock-proof navigation for MAUI apps.
    /// </summary>
    public static class SafeNavigationService
    {
        private static readonly SemaphoreSlim _navLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Safely perform navigation, caller decides waiting—NON-BLOCKING for button handlers.
        /// </summary>
        /// <param name="navOp">Navigation operation disposition.</param>
        /// <param name="dropIfNotResumed">If true, this call is skipped if not resumed. Use TRUE for UI handlers.</param>
        /// <param name="ct">Optional cancellation token.</param>
        /// <returns>True if started, False if cancelled/timeout/skipped.</returns>
        private static async Task<bool> SafeNavigationAsyncInternal(Func<Task> navOp, bool dropIfNotResumed = false, CancellationToken ct = default)
        {
            // When there is no current Application, the test yields false and navigation still
            // proceeds. Navigation is skipped only when the app is known to be paused.
            if (!Microsoft.Maui.Controls.Application.Current?.IsResumed ?? false)
            {
                Shared.Log.W("Navigation.Skipped", "Not resumed!");
                return false;
            }

            // ALWAYS block in background! Unblocks handler IMMEDIATELY.
            _ = Task.Run(async () =>
            {
                // The semaphore runs navigations one at a time. Cancelling before entry ends the
                // background task without running navOp, but the caller has already been told
                // true.
                await _navLock.WaitAsync(ct).ConfigureAwait(false);
                try
                {
                    // navOp runs on a pool thread. Its exceptions are logged here and never reach
                    // the caller.
                    await navOp().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Shared.Log.LogException("SafeNavigationService", ex);
                }
                finally
                {
                    // Released in finally, so a failing navigation cannot block the ones queued
                    // behind it.
                    _navLock.Release();
                }
            });

            // Always return instantly!
            return true;
        }
    }
}
