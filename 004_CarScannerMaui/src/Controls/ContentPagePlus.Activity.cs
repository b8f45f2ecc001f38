namespace CarScannerMaui.Controls;

/// <summary>The page's activity frame (an ActivityFrame named "activityFrame" in its XAML): shown with a text and an optional button, hidden again.</summary>
public partial class ContentPagePlus
{
    public void ShowActivityFrame(string? text, bool isButtonVisible, string buttonText, EventHandler? buttonClickAction)
    {
        if (this.FindByName<ActivityFrame>("activityFrame") is not { } frame)
            return;
        frame.Text = text ?? "";
        frame.ButtonText = buttonText;
        frame.IsButtonVisible = isButtonVisible;
        if (buttonClickAction != null)
            frame.ButtonTapped += buttonClickAction;
        frame.IsVisible = true;
    }

    public void HideActivityFrame()
    {
        if (this.FindByName<ActivityFrame>("activityFrame") is { } frame)
            frame.IsVisible = false;
    }
}
