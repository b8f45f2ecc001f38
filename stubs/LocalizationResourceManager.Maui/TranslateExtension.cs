// Stand-in for LocalizationResourceManager.Maui: {localization:Translate Key} in XAML, a one-way
// binding to the manager's indexer, so the text follows culture changes.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace LocalizationResourceManager.Maui;

[ContentProperty(nameof(Text))]
[AcceptEmptyServiceProvider]
public class TranslateExtension : IMarkupExtension<BindingBase>
{
    public string Text { get; set; } = "";

    public BindingBase ProvideValue(IServiceProvider serviceProvider) =>
        new Binding($"[{Text}]", BindingMode.OneWay, source: LocalizationResourceManager.Instance);

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
}
