/*
 * A Shell page for picking a colour: incoming navigation args give the starting colour and a
 * result source. The colour wheel and the hex entry are kept in step in both directions. Apply
 * adds the colour to a recent list shared by all instances, completes the result source with it
 * and goes back with the colour and Result.Ok. Cancel completes the source with null and goes back
 * with Result.Cancel. Paste accepts clipboard text in a form Color.FromArgb reads.
 */
using System.Collections.ObjectModel;
using CarScannerMaui.Navigation;
using CarScannerMaui.Navigation.Arguments;
using CarScannerMaui.Services;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class ColorPickerPage : ContentPage, IQueryAttributable
{
    public ColorPickerPage()
    {
        InitializeComponent();

        CreateColors();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // Assigned rather than added, so navigating to the page again replaces this handler
        // instead of stacking a second one.
        ColorPicker.ColorChanged = (color) =>
        {
            hexEntry.Text = color.ToHex();
        };
    }

    /// <summary>
    /// Write-only. It moves the picker and rewrites the hex text together, so callers never have to
    /// update both.
    /// </summary>
    public Color SelectedColor
    {
        set
        {
            ColorPicker.Color = value;

            hexEntry.Text = value.ToHex();
        }
    }


    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        // Recent colors is never saved so nothing to do here.
    }

    /// <summary>The colours applied in this run of the app, the latest first.</summary>
    private static readonly ObservableCollection<Color> RecentColors = [];
    /// <summary>
    /// Upper bound on the recent list; AddToRecent trims anything beyond it from the end.
    /// </summary>
    private const int RecentColorsCount = 10;

    private NavigationResultSource<Color>? resultSource;

    private void CreateColors()
    {
        collectionView.ItemsSource = RecentColors;
    }

    /// <summary>
    /// Matches on the ARGB hex string, so two Color instances with equal channels count as one
    /// entry. A repeat moves to the front instead of being duplicated. With 10 entries, a new
    /// colour makes 11 and the oldest is then dropped.
    /// </summary>
    private void AddToRecent(Color color)
    {
        var same = RecentColors.FirstOrDefault(c => c.ToArgbHex() == color.ToArgbHex());
        if (same != null)
            RecentColors.Remove(same);
        RecentColors.Insert(0, color);
        while (RecentColors.Count > RecentColorsCount)
            RecentColors.RemoveAt(RecentColors.Count - 1);
    }

    /// <summary>A recent colour's tap makes it the picker's colour.</summary>
    private async void borderTapGesture_Tapped(object sender, TappedEventArgs e)
    {
        // Each item's BindingContext is one of the Color values from RecentColors; taps on
        // anything else are ignored.
        if ((sender as BindableObject)?.BindingContext is Color color)
            SelectedColor = color;
        await Task.CompletedTask;
    }

    private async void btnCopy_Clicked(object sender, EventArgs e)
    {
        await Clipboard.SetTextAsync(hexEntry.Text);
    }

    private async void btnPaste_Clicked(object sender, EventArgs e)
    {
        if (!Clipboard.Default.HasText)
        {
            return;
        }

        var textFromClipboard = await Clipboard.Default.GetTextAsync();

        if (string.IsNullOrWhiteSpace(textFromClipboard))
        {
            return;
        }

        var text = textFromClipboard.Trim();

        // Any exception raised while parsing or applying the text is swallowed, so a bad paste
        // only has no effect.
        try
        {
            var c = Color.FromArgb(text);
            ColorPicker.Color = c;

            SelectedColor = c;
        }
        catch
        {
        }
    }

    private void btnCancel_Clicked(object sender, EventArgs e)
    {
        var nav = new Dictionary<string, object>
        {
            { "Result", Result.Cancel }
        };

        // The awaiting caller gets null on cancel, which tells it apart from a chosen colour.
        resultSource?.SetResult(null!);
        Shell.Current.GoToAsync("..", nav);
    }

    private void btnApply_Clicked(object sender, EventArgs e)
    {
        // The same colour goes both into the query for the previous page and into the result
        // source, so either way of reading the result works.
        var nav = new Dictionary<string, object>
        {
	        { "ColorPickerResult", ColorPicker.Color }, // ✅ non-null color value
	        { "Result", Result.Ok }
        };
        AddToRecent(ColorPicker.Color);
        resultSource?.SetResult(ColorPicker.Color);

        Shell.Current.GoToAsync("..", nav);
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        LoggerService.Debug("ApplyQueryAttributes");
        // Only an "args" entry of the expected type is used. Without it resultSource stays null,
        // and Apply and Cancel still navigate back but complete nothing.
        if (query.TryGetValue("args", out object value) && value is ColorPickerPageNavigationArgs args)
        {
            resultSource = args.ResultSource;
            SelectedColor = args.InitialColor;
        }
    }
}

/// <summary>How the colour picker page was left.</summary>
public enum Result
{
    /// <summary>
    /// Sent under the "Result" key when leaving: Ok from Apply, Cancel from Cancel.
    /// </summary>
    Ok,
    Cancel,
}
