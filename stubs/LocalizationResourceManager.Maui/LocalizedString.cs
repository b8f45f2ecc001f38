// Stand-in for LocalizationResourceManager.Maui: a text made by a function, re-read whenever the
// culture changes (Localized raises PropertyChanged then).
using System.ComponentModel;

namespace LocalizationResourceManager.Maui;

public class LocalizedString : INotifyPropertyChanged
{
    private readonly Func<string> generator;

    public LocalizedString(Func<string> generator)
    {
        this.generator = generator;
        LocalizationResourceManager.Instance.PropertyChanged +=
            (_, _) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Localized)));
    }

    public string Localized => generator();

    public event PropertyChangedEventHandler? PropertyChanged;
}
