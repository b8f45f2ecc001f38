// Stand-in for CommunityToolkit.Maui.Alerts.Toast: headless, a toast is one console line
// "[toast] <text>".
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Alerts;

public class Toast
{
    readonly string text;

    Toast(string text)
    {
        this.text = text;
    }

    public static Toast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14)
    {
        return new Toast(message);
    }

    public Task Show(CancellationToken token = default)
    {
        Console.WriteLine("[toast] " + text);
        return Task.CompletedTask;
    }
}
