// Stand-in for Plugin.StoreReview: CrossStoreReview, the entry point. There is no store here, so a
// review request is printed as one console line.
namespace Plugin.StoreReview;

public static class CrossStoreReview
{
    public static bool IsSupported => true;

    public static StoreReviewImplementation Current { get; } = new();
}

public class StoreReviewImplementation
{
    public Task RequestReview(bool testMode)
    {
        Console.WriteLine($"[store-review] RequestReview(testMode: {testMode})");
        return Task.CompletedTask;
    }
}
