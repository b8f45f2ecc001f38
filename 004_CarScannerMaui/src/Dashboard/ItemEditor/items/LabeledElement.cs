namespace CarScannerMaui.Dashboard.ItemEditor.items;

/// <summary>
/// One row of an editor section: its label beside the row's control (the content). Tag names the kind of item the
/// row is for (DashboardItemViewModel.Element says whether it shows for the edited item); tapping the row raises Tapped.
/// </summary>
[ContentProperty(nameof(Element))]
public class LabeledElement : ContentView
{
    private readonly Label label = new() { VerticalTextAlignment = TextAlignment.Center };
    private readonly Grid grid = new() { ColumnDefinitions = [new(GridLength.Star), new(GridLength.Auto)], ColumnSpacing = 8 };

    public LabeledElement()
    {
        var tap = new TapGestureRecognizer();
        tap.Tapped += (_, e) => Tapped?.Invoke(this, e);
        GestureRecognizers.Add(tap);
        grid.Add(label, 0, 0);
        Content = grid;
    }

    public event EventHandler<TappedEventArgs>? Tapped;

    /// <summary>The kind of item the row is for (none: every item).</summary>
    public string? Tag { get; set; }

    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LabeledElement),
        propertyChanged: (b, _, n) => ((LabeledElement)b).label.Text = (string)n);

    public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

    public View? Element
    {
        get;
        set
        {
            if (field != null)
                grid.Remove(field);
            field = value;
            if (value != null)
                grid.Add(value, 1, 0);
        }
    }
}
