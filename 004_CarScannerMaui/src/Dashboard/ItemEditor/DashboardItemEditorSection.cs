using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.Dashboard.ItemEditor;

/// <summary>
/// One section of the item editor page: a header (its title) over the section's view (tapping the section raises Tapped),
/// which is bound to the edited item.
/// </summary>
[ContentProperty(nameof(Section))]
public class DashboardItemEditorSection : AutoAdjustableContentView
{
    private readonly Label header = new() { FontAttributes = FontAttributes.Bold, Padding = new Thickness(0, 6) };
    private readonly AutoAdjustableContentLayout layout = new();

    public DashboardItemEditorSection()
    {
        var tap = new TapGestureRecognizer();
        tap.Tapped += (_, e) => Tapped?.Invoke(this, e);
        GestureRecognizers.Add(tap);
        layout.Add(header);
        Content = layout;
    }

    public event EventHandler? Tapped;

    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(DashboardItemEditorSection),
        propertyChanged: (b, _, n) => ((DashboardItemEditorSection)b).header.Text = (string)n);

    public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

    /// <summary>The item type the section's style entries act on.</summary>
    public DashboardItemTypes ItemType { get; set; }

    public View? Section
    {
        get;
        set
        {
            if (field != null)
                layout.Remove(field);
            field = value;
            if (value != null)
            {
                if (DashboardItem != null)
                    value.BindingContext = DashboardItem;
                layout.Add(value);
            }
        }
    }

    /// <summary>The edited item; the section's view binds to it (without one, to the page's view model).</summary>
    public DashboardItem? DashboardItem
    {
        get;
        set
        {
            field = value;
            if (Section != null)
                Section.BindingContext = value;
        }
    }
}

/// <summary>The item type picker of the editor page: the item's type, two-way.</summary>
public class DashboardItemTypePicker : Picker
{
    public static readonly BindableProperty DashboardItemTypeProperty = BindableProperty.Create(nameof(DashboardItemType), typeof(DashboardItemTypes),
        typeof(DashboardItemTypePicker), DashboardItemTypes.Undefined, BindingMode.TwoWay,
        propertyChanged: (b, _, n) => ((Picker)b).SelectedItem = n.ToString());

    public DashboardItemTypePicker()
    {
        ItemsSource = Enum.GetNames<DashboardItemTypes>();
        SelectedIndexChanged += (_, _) =>
        {
            if (SelectedItem is string name)
                DashboardItemType = Enum.Parse<DashboardItemTypes>(name);
        };
    }

    public DashboardItemTypes DashboardItemType
    {
        get => (DashboardItemTypes)GetValue(DashboardItemTypeProperty);
        set => SetValue(DashboardItemTypeProperty, value);
    }
}
