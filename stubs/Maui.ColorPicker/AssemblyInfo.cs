// Stand-in for Maui.ColorPicker: XAML names the namespace as xmlns "using:Maui.ColorPicker" with no
// assembly, which MAUI would look up only in the page's own assembly; this maps that xmlns here.
[assembly: Microsoft.Maui.Controls.XmlnsDefinition("using:Maui.ColorPicker", "Maui.ColorPicker")]
