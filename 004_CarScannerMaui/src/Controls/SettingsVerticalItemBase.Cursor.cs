namespace CarScannerMaui.Controls;

/// <summary>The long text editor's cursor placement.</summary>
public partial class SettingsVerticalItemBase
{
    /// <summary>Puts the editor's cursor at the given position when the editor holds that much text.</summary>
    protected void TryApplyPlatformCursor(int position)
    {
        if (ValueEditor is { } editor && position <= (editor.Text?.Length ?? 0))
            editor.CursorPosition = position;
    }
}
