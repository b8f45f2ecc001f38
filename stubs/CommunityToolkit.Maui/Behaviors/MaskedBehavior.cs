// Stand-in for CommunityToolkit.Maui.Behaviors.MaskedBehavior: formats an input view's text with a
// mask as it changes. Each UnmaskedCharacter in Mask takes the next typed character; every other
// mask character is a literal put in between ("#####-#####": "ABCDE12345" becomes "ABCDE-12345").
using System.Text;

namespace CommunityToolkit.Maui.Behaviors;

public class MaskedBehavior : Behavior<InputView>
{
    public static readonly BindableProperty MaskProperty =
        BindableProperty.Create(nameof(Mask), typeof(string), typeof(MaskedBehavior), null,
            propertyChanged: OnMaskChanged);

    public static readonly BindableProperty UnmaskedCharacterProperty =
        BindableProperty.Create(nameof(UnmaskedCharacter), typeof(char), typeof(MaskedBehavior), 'X',
            propertyChanged: OnMaskChanged);

    InputView? view;

    public string? Mask
    {
        get => (string?)GetValue(MaskProperty);
        set => SetValue(MaskProperty, value);
    }

    public char UnmaskedCharacter
    {
        get => (char)GetValue(UnmaskedCharacterProperty);
        set => SetValue(UnmaskedCharacterProperty, value);
    }

    protected override void OnAttachedTo(InputView bindable)
    {
        base.OnAttachedTo(bindable);
        view = bindable;
        view.TextChanged += OnTextChanged;
        ApplyMask();
    }

    protected override void OnDetachingFrom(InputView bindable)
    {
        bindable.TextChanged -= OnTextChanged;
        view = null;
        base.OnDetachingFrom(bindable);
    }

    static void OnMaskChanged(BindableObject bindable, object oldValue, object newValue)
    {
        ((MaskedBehavior)bindable).ApplyMask();
    }

    void OnTextChanged(object? sender, TextChangedEventArgs e)
    {
        ApplyMask();
    }

    void ApplyMask()
    {
        if (view is null || string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(view.Text))
            return;

        string masked = Format(view.Text, Mask, UnmaskedCharacter);
        if (masked != view.Text)
            view.Text = masked;
    }

    static string Format(string text, string mask, char unmasked)
    {
        // Literals the user typed (or that an earlier pass inserted) are dropped, then put back
        // where the mask has them, but only in front of a following typed character.
        var literals = new HashSet<char>(mask.Where(c => c != unmasked));
        var typed = text.Where(c => !literals.Contains(c)).ToList();

        var result = new StringBuilder();
        int next = 0;
        foreach (char m in mask)
        {
            if (next >= typed.Count)
                break;
            result.Append(m == unmasked ? typed[next++] : m);
        }
        return result.ToString();
    }
}
