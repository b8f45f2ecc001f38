/*
 * Edits a string setting in a settings row through a XAML entry, while ValueLabel shows the same
 * text. Typed text flows from HandleTextChanged into Value, and an outside change of Value flows
 * through OnValueChanged into SetEditorText. _isSyncing keeps each path from writing back into the
 * other. Tapping the row focuses the entry.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Controls;

public partial class SettingsLongTextEditor : SettingsVerticalItemBase
{
    public SettingsLongTextEditor()
    {
        InitializeComponent();
    }

    public string Value
    {
        set => SetValue(ValueProperty, value);
    }

    public string EntryPlaceholder
    {
        set => SetValue(EntryPlaceholderProperty, value);
    }

    public Color EntryPlaceholderColor
    {
        set => SetValue(EntryPlaceholderColorProperty, value);
    }

    public Color EntryTextColor
    {
        set => SetValue(EntryTextColorProperty, value);
    }

    public double EntryFontSize
    {
        set => SetValue(EntryFontSizeProperty, value);
    }

    public FontAttributes EntryFontAttributes
    {
        set => SetValue(EntryFontAttributesProperty, value);
    }

    public Color EntryUnderlineColor
    {
        set => SetValue(EntryUnderlineColorProperty, value);
    }

    protected override void OnTapped()
    {
        FocusEditor();
    }

    private void FocusEditor()
    {
        EditorValueEntry.Focus();
    }

    private void HandleTextChanged(object? sender, TextChangedEventArgs e)
    {
        // Setting _isSyncing before Value makes SetEditorText return early, so the typed text is
        // not written back into the entry.
        _isSyncing = true;
        try
        {
            Value = e.NewTextValue;
            RefreshValueLabel();
        }
        finally { _isSyncing = false; }
    }

    /// <summary>
    /// When the entry loses focus, Unfocus is called on the same entry.
    /// </summary>
    private void HandleUnfocused(object? sender, FocusEventArgs e) => ReleaseEditor();

    private void ReleaseEditor() => EditorValueEntry.Unfocus();

    // ------------------------------------------------------------------
    // Bindable property handlers
    // ------------------------------------------------------------------

    private static void OnValueChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        // Reads the stored property rather than newValue, then pushes it into the entry.
        if (bindable is SettingsLongTextEditor editor)
            editor.SetEditorText((string)editor.GetValue(ValueProperty));
    }

    private static void OnAppearanceChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is SettingsLongTextEditor editor)
            editor.ApplyAppearance();
    }

    // ------------------------------------------------------------------
    // State sync
    // ------------------------------------------------------------------

    private void SetEditorText(string? text)
    {
        if (_isSyncing)
            return;

        _isSyncing = true;
        try
        {
            // Writes the entry only when its text differs, e.g. Value "abc" with the entry already
            // showing "abc" leaves the entry alone.
            if (EditorValueEntry.Text != text)
                EditorValueEntry.Text = text;

            RefreshValueLabel();
        }
        finally { _isSyncing = false; }
    }

    private void RefreshValueLabel()
    {
        if (ValueLabel is null)
            return;

        ValueLabel.Text = (string)GetValue(ValueProperty);
        // The label uses the entry's text colour, not a separate value colour.
        ValueLabel.TextColor = (Color)GetValue(EntryTextColorProperty);
    }

    // ------------------------------------------------------------------
    // Appearance
    // ------------------------------------------------------------------

    private void ApplyAppearance()
    {
        // Skips while the XAML entry does not exist yet; otherwise it copies the placeholder, both
        // colours, the size and the font attributes onto the entry.
        if (EditorValueEntry is null)
            return;

        EditorValueEntry.Placeholder = (string)GetValue(EntryPlaceholderProperty);
        EditorValueEntry.PlaceholderColor = (Color)GetValue(EntryPlaceholderColorProperty);
        EditorValueEntry.TextColor = (Color)GetValue(EntryTextColorProperty);
        EditorValueEntry.FontSize = (double)GetValue(EntryFontSizeProperty);
        EditorValueEntry.FontAttributes = (FontAttributes)GetValue(EntryFontAttributesProperty);
    }
}
