namespace CarScannerMaui.Navigation;

/// <summary>
/// Route metadata describing a page and its navigation argument.
/// Used to organize route structure and configuration.
/// </summary>
public abstract class PageRoute
{
    /// <summary>
    /// RequiresArgument is true only when argumentType is given and argumentLifetime is Route. A
    /// type with any other lifetime, or none, does not require a payload.
    /// </summary>
    protected PageRoute(
        string value,
        Type pageType,
        Type? argumentType = null,
        NavigationArgumentLifetime? argumentLifetime = null)
    {
        // Stored as given, with no null or format check here.
        Value = value;
        PageType = pageType;
        ArgumentType = argumentType;
        ArgumentLifetime = argumentLifetime;
    }

    /// <summary>
    /// Route value.
    /// </summary>
    public string Value { get; }

    /// <summary>
    /// Type of the page shown for the route.
    /// </summary>
    public Type PageType { get; }

    /// <summary>
    /// Type of the argument payload, when the route takes one.
    /// </summary>
    public Type? ArgumentType { get; }

    /// <summary>
    /// Lifetime of the argument payload, when set.
    /// </summary>
    public NavigationArgumentLifetime? ArgumentLifetime { get; }

    /// <summary>
    /// Indicates whether the route requires argument payload.
    /// </summary>
    public bool RequiresArgument =>
        ArgumentType is not null
        && (ArgumentLifetime is NavigationArgumentLifetime.Route);
}

/// <summary>
/// Absolute shell route.
/// Used to organize route structure and configuration.
/// </summary>
public sealed class RootRoute
{
    /// <summary>
    /// Creates a new <see cref="RootRoute"/>.
    /// </summary>
    /// <param name="value">Absolute route value.</param>
    public RootRoute(string value)
    {
        // Stored as given, without checking that the value is absolute.
        Value = value;
    }

    /// <summary>
    /// Absolute route value.
    /// </summary>
    public string Value { get; }
}
