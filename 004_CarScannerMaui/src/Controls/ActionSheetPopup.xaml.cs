/*
 * Builds a centered popup whose result is the text of the option row the user taps. The
 * constructor fills the title and the cancel button, hiding either one when its text is empty, and
 * adds one tappable bordered row for each option string. The option that matches the destruction
 * text is drawn in bold. Each row stores its own text as its BindingContext, so a single tap
 * handler can close the popup with that text as the result. OnSizeAllocated limits the root grid
 * to 80% of each new allocation. The file also defines SafeAreaOverlap, a four-edge inset value.
 */
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.Controls;

/// <summary>
/// Centered single-select popup with a cancel-only footer.
/// </summary>
public partial class ActionSheetPopup : CommunityToolkit.Maui.Views.Popup<string>
{
    private string? cancel;
    /// <summary>
    /// Set to true by Btn_Tapped just before the popup closes with the row's text.
    /// </summary>
    private bool btnTapped;

    public ActionSheetPopup(string? title, string? cancel, string? destruction, params string[] buttons)
    {
        InitializeComponent();
        this.cancel = cancel;

        // The backdrop cannot close the popup, so the user has to pick a row or use the cancel
        // button.
        CanBeDismissedByTappingOutsideOfPopup = false;

        lbTitle.Text = title ?? string.Empty;
        lbTitle.IsVisible = !string.IsNullOrEmpty(title);

        btnCancel.Text = this.cancel ?? string.Empty;
        btnCancel.IsVisible = !string.IsNullOrEmpty(this.cancel);

        foreach (string text in buttons)
        {
            // Options are matched to the destruction text by string equality, so every duplicate
            // of that text is bold. BindingContext holds the row's text so that Btn_Tapped can
            // return it.
            var row = new Border
            {
                Padding = new Thickness(17, 10),
                Stroke = null,
                HorizontalOptions = LayoutOptions.Fill,
                BindingContext = text,
                Content = new Label
                {
                    Text = text,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontAttributes = ((destruction != null) && (text == destruction)) ? FontAttributes.Bold : FontAttributes.None,
                },
            };
            var tap = new TapGestureRecognizer();
            tap.Tapped += Btn_Tapped;
            row.GestureRecognizers.Add(tap);
            itemsStack.Add(row);
        }
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        double w = width * 0.8;
        double h = height * 0.8;

        // Zero, negative and infinite sizes are skipped. The cap is 80% of the allocation, e.g.
        // width 500 gives 400, and it follows each new allocation.
        if (w > 0 && w < double.PositiveInfinity)
            rootGrid.MaximumWidthRequest = w;

        if (h > 0 && h < double.PositiveInfinity)
            rootGrid.MaximumHeightRequest = h + btnCancel.HeightRequest;

        base.OnSizeAllocated(width, height);
    }

    private async void Btn_Tapped(object sender, EventArgs e)
    {
        btnTapped = true;
        // The sender is the tapped Border row, and its BindingContext string becomes the popup
        // result. The result is null when the sender is not a View.
        await CloseAsync((string?)((View?)sender)?.BindingContext);
    }
}

public readonly partial record struct SafeAreaOverlap(
    double Left,
    double Top,
    double Right,
    double Bottom)
{
    /// <summary>
    /// This is the default struct value, with all four edges at 0.
    /// </summary>
    public static SafeAreaOverlap Zero => new();

    /// <summary>
    /// Lets the value be split by position, for example var (l, t, r, b) = overlap.
    /// </summary>
    public void Deconstruct(out double Left, out double Top, out double Right, out double Bottom)
    {
        Left = this.Left;
        Top = this.Top;
        Right = this.Right;
        Bottom = this.Bottom;
    }
}
