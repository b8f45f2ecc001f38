namespace CarScannerMaui.Common
{
    /// <summary>Runs work on the UI thread through the app's dispatcher (MAUI's MainThread throws off-platform).</summary>
    public static class MainThreadHelper
    {
        public static void InvokeOnMainThread(Action action)
        {
            // Without a current application, the current thread's dispatcher is used. With no
            // dispatcher, or when already on its thread, the action runs at once.
            var dispatcher = Application.Current?.Dispatcher ?? Dispatcher.GetForCurrentThread();
            if (dispatcher == null || !dispatcher.IsDispatchRequired)
                action();
            else
                dispatcher.Dispatch(action);
        }
    }

    public static class TaskTimeoutExtensions
    {
        /// <summary>Waits for task; throws TimeoutException when it has not finished within timeout.</summary>
        public static async Task TimeoutAfter(this Task task, TimeSpan timeout)
        {
            using var cts = new CancellationTokenSource();
            // The delay's token is cancelled once the task wins, so the timer does not linger.
            var finished = await Task.WhenAny(task, Task.Delay(timeout, cts.Token)).ConfigureAwait(false);
            // On timeout the task keeps running; it is not cancelled.
            if (finished != task)
                throw new TimeoutException($"The operation did not finish within {timeout.TotalSeconds:0.#} s.");
            cts.Cancel();
            // Awaiting the finished task rethrows its exception or cancellation.
            await task.ConfigureAwait(false);
        }
    }

    /// <summary>The one HTTP client of the app's remote calls; Get and Post answer null on any failure.</summary>
    public static class HttpDownloader
    {
        public static HttpClient Client { get; } = new HttpClient();

        public static async Task<string?> Get(string url, int timeoutSec)
        {
            try
            {
                // One timeout covers both the request and reading the body.
                using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSec));
                using var response = await Client.GetAsync(url, cts.Token).ConfigureAwait(false);
                // A body is returned for any status code. Only exceptions give null.
                return await response.Content.ReadAsStringAsync(cts.Token).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<string?> Post(string url, string body, int timeoutSec)
        {
            try
            {
                using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSec));
                // A null body is sent as an empty string.
                using var content = new StringContent(body ?? "", System.Text.Encoding.UTF8, "application/json");
                using var response = await Client.PostAsync(url, content, cts.Token).ConfigureAwait(false);
                return await response.Content.ReadAsStringAsync(cts.Token).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
