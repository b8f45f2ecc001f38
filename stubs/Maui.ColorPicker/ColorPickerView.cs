// Stand-in for Maui.ColorPicker: ColorPickerView. Color is a bindable property; every change of it
// calls ColorChanged. Instead of a colour wheel the view holds a Picker of MAUI's named colours
// (Microsoft.Maui.Graphics.Colors): picking one sets Color, and setting Color selects its name when
// it has one.
using System.Reflection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Maui.ColorPicker;

public class ColorPickerView : ContentView
{
    public static readonly BindableProperty ColorProperty = BindableProperty.Create(
        nameof(Color), typeof(Color), typeof(ColorPickerView), Colors.Black,
        propertyChanged: (bindable, _, newValue) => ((ColorPickerView)bindable).OnColorChanged((Color)newValue));

    private static readonly (string Name, Color Color)[] NamedColors = typeof(Colors)
        .GetFields(BindingFlags.Public | BindingFlags.Static)
        .Where(f => f.FieldType == typeof(Color))
        .Select(f => (f.Name, (Color)f.GetValue(null)!))
        .ToArray();

    private readonly Picker picker;

    public ColorPickerView()
    {
        picker = new Picker
        {
            Title = "Color",
            ItemsSource = NamedColors.Select(c => c.Name).ToList(),
        };
        picker.SelectedIndexChanged += (_, _) =>
        {
            if (picker.SelectedIndex >= 0)
                Color = NamedColors[picker.SelectedIndex].Color;
        };
        Content = picker;
        SelectName(Color);
    }

    public Color Color
    {
        get => (Color)GetValue(ColorProperty);
        set => SetValue(ColorProperty, value);
    }

    public Action<Color>? ColorChanged { get; set; }

    private void OnColorChanged(Color color)
    {
        SelectName(color);
        ColorChanged?.Invoke(color);
    }

    private void SelectName(Color color) =>
        picker.SelectedIndex = Array.FindIndex(NamedColors, c => c.Color.ToArgbHex() == color.ToArgbHex());
}
