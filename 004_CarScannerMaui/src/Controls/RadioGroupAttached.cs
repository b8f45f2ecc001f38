namespace CarScannerMaui.Controls;

using Microsoft.Maui.Controls;
using System.Reflection;
using System.Runtime.CompilerServices;

public static class RadioGroupAttached
{
    /// <summary>
    /// Sets RadioGroupValue by reflection. A view without a public, writable instance property of
    /// that name is left unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetRadioGroupValue(BindableObject view, object? value)
    {
        // If the View already exposes a public RadioGroupValue property, use it.
        var prop = view.GetType().GetProperty("RadioGroupValue", BindingFlags.Public | BindingFlags.Instance);

        if (prop != null && prop.CanWrite)
        {
            prop.SetValue(view, value);
        }
    }
}
