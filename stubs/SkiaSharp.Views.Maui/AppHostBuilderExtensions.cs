// Stand-in for SkiaSharp.Views.Maui.Controls.Hosting: UseSkiaSharp. A platform would register the
// Skia view handlers here; this machine has no platform views, so SKCanvasView paints by itself
// and there is nothing to register.
using Microsoft.Maui.Hosting;

namespace SkiaSharp.Views.Maui.Controls.Hosting;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder UseSkiaSharp(this MauiAppBuilder builder) => builder;
}
