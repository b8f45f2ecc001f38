namespace CarScannerMaui;

/// <summary>The shell's part in the dashboard's popups (the page list is shown as a modal page).</summary>
public partial class AppShell
{
    public static new AppShell Current => (AppShell)Shell.Current;

    /// <summary>Closes the popup shown over the dashboard.</summary>
    public void HidePopup()
    {
        if (Navigation.ModalStack.Count > 0)
            _ = Navigation.PopModalAsync();
    }
}
