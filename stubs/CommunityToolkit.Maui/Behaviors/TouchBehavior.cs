// Stand-in for CommunityToolkit.Maui.Behaviors.TouchBehavior: tap and long-press commands on a view.
// Headless, the host's tap and hold commands call HandleHostTap and HandleHostLongPress (by
// reflection); LongPressDuration is kept for the host to read.
using System.Reflection;
using System.Windows.Input;
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Behaviors;

public class TouchBehavior : Behavior<VisualElement>
{
    // MAUI applies a RelativeSource binding at once, and only to an Element, which a behavior is
    // not (the callers bind LongPressCommand with RelativeSource AncestorType). So every binding set
    // on this behavior gets an Element of its own as relative-source target (MAUI's internal
    // BindingBase.RelativeSourceTargetOverride, set by reflection from BindableProperty's internal
    // BindingChanging hook); that element is parented to the view the behavior is attached to, and
    // MAUI's ancestor search, which follows parent changes, runs from there.
    static readonly PropertyInfo RelativeSourceTarget =
        typeof(BindingBase).GetProperty("RelativeSourceTargetOverride", BindingFlags.Instance | BindingFlags.NonPublic)!;

    static readonly PropertyInfo BindingChanging =
        typeof(BindableProperty).GetProperty("BindingChanging", BindingFlags.Instance | BindingFlags.NonPublic)!;

    public static readonly BindableProperty CommandProperty =
        Create(nameof(Command), typeof(ICommand));

    public static readonly BindableProperty CommandParameterProperty =
        Create(nameof(CommandParameter), typeof(object));

    public static readonly BindableProperty LongPressCommandProperty =
        Create(nameof(LongPressCommand), typeof(ICommand));

    public static readonly BindableProperty LongPressCommandParameterProperty =
        Create(nameof(LongPressCommandParameter), typeof(object));

    public static readonly BindableProperty LongPressDurationProperty =
        Create(nameof(LongPressDuration), typeof(int), 500);

    readonly Element relativeSourceTarget = new RelativeSourceTargetElement();
    VisualElement? view;

    public event EventHandler<LongPressCompletedEventArgs>? LongPressCompleted;

    public ICommand? Command
    {
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public ICommand? LongPressCommand
    {
        get => (ICommand?)GetValue(LongPressCommandProperty);
        set => SetValue(LongPressCommandProperty, value);
    }

    public object? LongPressCommandParameter
    {
        get => GetValue(LongPressCommandParameterProperty);
        set => SetValue(LongPressCommandParameterProperty, value);
    }

    public int LongPressDuration
    {
        get => (int)GetValue(LongPressDurationProperty);
        set => SetValue(LongPressDurationProperty, value);
    }

    public void HandleHostTap()
    {
        Run(Command, CommandParameter);
    }

    public void HandleHostLongPress()
    {
        Run(LongPressCommand, LongPressCommandParameter);
        LongPressCompleted?.Invoke(this, new LongPressCompletedEventArgs());
    }

    protected override void OnAttachedTo(VisualElement bindable)
    {
        base.OnAttachedTo(bindable);
        // A behavior does not inherit its view's BindingContext, so the view's is taken over here.
        view = bindable;
        relativeSourceTarget.Parent = view;
        view.BindingContextChanged += OnViewBindingContextChanged;
        BindingContext = view.BindingContext;
    }

    protected override void OnDetachingFrom(VisualElement bindable)
    {
        bindable.BindingContextChanged -= OnViewBindingContextChanged;
        view = null;
        relativeSourceTarget.Parent = null;
        BindingContext = null;
        base.OnDetachingFrom(bindable);
    }

    void OnViewBindingContextChanged(object? sender, EventArgs e)
    {
        BindingContext = view?.BindingContext;
    }

    static BindableProperty Create(string name, Type type, object? defaultValue = null)
    {
        var property = BindableProperty.Create(name, type, typeof(TouchBehavior), defaultValue);
        var hook = typeof(TouchBehavior).GetMethod(nameof(OnBindingChanging), BindingFlags.Static | BindingFlags.NonPublic)!;
        BindingChanging.SetValue(property, Delegate.CreateDelegate(BindingChanging.PropertyType, hook));
        return property;
    }

    static void OnBindingChanging(BindableObject bindable, BindingBase oldValue, BindingBase newValue)
    {
        RelativeSourceTarget.SetValue(newValue, ((TouchBehavior)bindable).relativeSourceTarget);
    }

    static void Run(ICommand? command, object? parameter)
    {
        if (command is not null && command.CanExecute(parameter))
            command.Execute(parameter);
    }
}

sealed class RelativeSourceTargetElement : Element
{
}
