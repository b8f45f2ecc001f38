// Stand-in for the platform handlers of the application, the window and the pages: they carry
// the MauiContext (so the window's AlertManager subscribes and pages count as shown) and finish
// NavigationPage's stack requests, as a platform's navigation view does.
using Microsoft.Maui;
using Microsoft.Maui.Handlers;

namespace HeadlessHost;

/// <summary>Handler of the application and the window.</summary>
internal sealed class HeadlessHandler : ElementHandler<IElement, object>
{
    private static readonly PropertyMapper<IElement, HeadlessHandler> Properties = new();
    private static readonly CommandMapper<IElement, HeadlessHandler> Commands = new();

    public HeadlessHandler(IMauiContext context) : base(Properties, Commands)
    {
        SetMauiContext(context);
    }

    protected override object CreatePlatformElement() => new object();
}

/// <summary>Handler of a shown page.</summary>
internal sealed class HeadlessPageHandler : ViewHandler<IView, object>
{
    private static readonly PropertyMapper<IView, HeadlessPageHandler> Properties = new();

    private static readonly CommandMapper<IView, HeadlessPageHandler> Commands = new()
    {
        [nameof(IStackNavigation.RequestNavigation)] = MapRequestNavigation,
    };

    public HeadlessPageHandler(IMauiContext context) : base(Properties, Commands)
    {
        SetMauiContext(context);
    }

    protected override object CreatePlatformView() => new object();

    // A platform finishes the transition later on the UI thread; so does this.
    private static void MapRequestNavigation(HeadlessPageHandler handler, IView view, object? args)
    {
        if (view is IStackNavigation navigation && args is NavigationRequest request)
            Host.Loop.Post(() => navigation.NavigationFinished(request.NavigationStack));
    }
}
