// Stand-in for the platform's alert dialogs, action sheets and prompts: they print as text, wait
// in a queue and are answered by the text screen's `answer` command. They reach MAUI through the
// window's AlertManager, which takes them from keyed services of the window's MauiContext.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace HeadlessHost;

internal sealed class Dialogs
{
    // The keys MAUI 10's AlertManager looks up (AlertManager.Display*ServiceKey).
    public const string AlertKey = "Microsoft.Maui.Controls.DisplayAlert";
    public const string ActionSheetKey = "Microsoft.Maui.Controls.DisplayActionSheet";
    public const string PromptKey = "Microsoft.Maui.Controls.DisplayPrompt";

    private readonly List<Pending> _pending = new();

    public bool HasPending => _pending.Count > 0;

    public Func<Page, AlertArguments, Task<bool>> Alert => (page, args) =>
    {
        var done = new TaskCompletionSource<bool>();
        var buttons = args.Accept == null ? new[] { args.Cancel } : new[] { args.Accept, args.Cancel };
        Add(new Pending($"[alert] {args.Title}: {args.Message}", buttons, answer =>
        {
            if (args.Accept != null && Same(answer, args.Accept))
                done.TrySetResult(true);
            else if (Same(answer, args.Cancel))
                done.TrySetResult(false);
            else
                return $"the alert's buttons are {Quote(buttons)}";
            return null;
        }));
        return done.Task;
    };

    public Func<Page, ActionSheetArguments, Task<string>> ActionSheet => (page, args) =>
    {
        var done = new TaskCompletionSource<string>();
        var buttons = (args.Buttons ?? Enumerable.Empty<string>()).Where(b => b != null)
            .Concat(new[] { args.Destruction, args.Cancel }.Where(b => b != null)).ToArray();
        Add(new Pending($"[sheet] {args.Title}", buttons, answer =>
        {
            // An answer that names none of the choices leaves the sheet queued, where a device
            // sheet closes only through one of its buttons.
            var chosen = buttons.FirstOrDefault(b => Same(b, answer));
            if (chosen == null)
                return $"the sheet's choices are {Quote(buttons)}";
            done.TrySetResult(chosen);
            return null;
        }));
        return done.Task;
    };

    public Func<Page, PromptArguments, Task<string>> Prompt => (page, args) =>
    {
        var done = new TaskCompletionSource<string>();
        var text = $"[prompt] {args.Title}: {args.Message} (initial \"{args.InitialValue}\"; answer TEXT, or answer {args.Cancel} to cancel)";
        Add(new Pending(text, Array.Empty<string?>(), answer =>
        {
            if (Same(answer, args.Cancel))
                done.TrySetResult(null!);
            else if (args.MaxLength > 0 && answer.Length > args.MaxLength)
                return $"the prompt takes at most {args.MaxLength} characters";
            else
                done.TrySetResult(answer);
            return null;
        }));
        return done.Task;
    };

    /// <summary>Answers the oldest pending dialog; returns why it could not, or null.</summary>
    public string? Answer(string text)
    {
        if (_pending.Count == 0)
            return "no alert, sheet or prompt is waiting";
        var error = _pending[0].Answer(text);
        if (error == null)
            _pending.RemoveAt(0);
        return error;
    }

    public IEnumerable<string> Describe() => _pending.Select(Line);

    private void Add(Pending pending)
    {
        _pending.Add(pending);
        Console.WriteLine(Line(pending));
    }

    private static string Line(Pending pending) =>
        pending.Buttons.Length == 0 ? pending.Text : $"{pending.Text}  (answer {Quote(pending.Buttons)})";

    private static bool Same(string? a, string? b) => a != null && b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

    private static string Quote(IEnumerable<string?> buttons) => string.Join(" | ", buttons.Where(b => b != null).Select(b => $"\"{b}\""));

    private sealed record Pending(string Text, string?[] Buttons, Func<string, string?> Answer);
}

/// <summary>The window's services: the app's scoped services plus the dialog delegates.</summary>
internal sealed class WindowServices : IKeyedServiceProvider
{
    private readonly IServiceProvider _inner;
    private readonly Dialogs _dialogs;

    public WindowServices(IServiceProvider inner, Dialogs dialogs)
    {
        _inner = inner;
        _dialogs = dialogs;
    }

    // Animations tick on the UI thread, as on a device (MAUI's plain ticker fires on a timer thread,
    // which raced the UI thread over the animated element).
    private readonly Microsoft.Maui.Animations.AnimationManager _animations = new(new LoopTicker());

    public object? GetService(Type serviceType) =>
        serviceType == typeof(Microsoft.Maui.Animations.IAnimationManager) ? _animations : _inner.GetService(serviceType);

    public object? GetKeyedService(Type serviceType, object? serviceKey)
    {
        var mine = Mine(serviceType, serviceKey);
        if (mine != null)
            return mine;
        return _inner is IKeyedServiceProvider keyed ? keyed.GetKeyedService(serviceType, serviceKey) : null;
    }

    public object GetRequiredKeyedService(Type serviceType, object? serviceKey) =>
        GetKeyedService(serviceType, serviceKey)
        ?? throw new InvalidOperationException($"No service for type '{serviceType}' with key '{serviceKey}'.");

    private object? Mine(Type serviceType, object? serviceKey) => (serviceKey as string) switch
    {
        Dialogs.AlertKey when serviceType == typeof(Func<Page, AlertArguments, Task<bool>>) => _dialogs.Alert,
        Dialogs.ActionSheetKey when serviceType == typeof(Func<Page, ActionSheetArguments, Task<string>>) => _dialogs.ActionSheet,
        Dialogs.PromptKey when serviceType == typeof(Func<Page, PromptArguments, Task<string>>) => _dialogs.Prompt,
        _ => null,
    };
}

internal sealed class LoopTicker : Microsoft.Maui.Animations.Ticker
{
    private readonly IDispatcherTimer _timer = Host.Loop.Dispatcher.CreateTimer();

    public LoopTicker()
    {
        _timer.Interval = TimeSpan.FromMilliseconds(1000.0 / MaxFps);
        _timer.Tick += (_, _) => Fire?.Invoke();
    }

    public override bool IsRunning => _timer.IsRunning;

    public override void Start() => _timer.Start();

    public override void Stop() => _timer.Stop();
}
