namespace CarScannerMaui.Navigation;

/// <summary>
/// Route metadata describing a page and its navigation argument.
/// Used to organize route structure and configuration.
/// </summary>
public class PageRoute
{
    /// <summary>
    /// A route of a section of the registry (AppRoutes): the route string and the page it shows.
    /// </summary>
    public PageRoute(string section, string route, Type pageType)
        : this(route, pageType)
    {
        Section = section;
    }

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

    /// <summary>The route string registered with Shell (the same as Value).</summary>
    public string Route => Value;

    /// <summary>The registry section the route belongs to (null for routes made without one).</summary>
    public string? Section { get; }

    /// <summary>The string-table key of the page title, when the route names one.</summary>
    public string? TitleResourceKey { get; init; }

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
public sealed class RootRoute : PageRoute
{
    /// <summary>
    /// Creates a new <see cref="RootRoute"/>.
    /// </summary>
    /// <param name="value">Absolute route value.</param>
    public RootRoute(string value)
        : base(value, typeof(Page))
    {
        // Stored as given, without checking that the value is absolute.
    }

    /// <summary>
    /// A root of the app: its page becomes the window's shell root (RoutesResolver wraps it in AppShell).
    /// </summary>
    public RootRoute(string section, string route, Type pageType)
        : base(section, route, pageType)
    {
    }
}

/// <summary>How long a navigation argument lives.</summary>
public enum NavigationArgumentLifetime
{
    /// <summary>Passed with the route and gone once the page has it.</summary>
    Route,
}
