using Microsoft.Maui.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NO = System.Runtime.CompilerServices.MethodImplOptions;

namespace CarScannerMaui;
public static partial class Localization {

/// <summary>
/// Конвертер для преобразования Id языка (int) в <see cref="LanguageDefinition"/>
/// из <see cref="LanguageCatalog"/>. Используется в XAML для биндинга Picker и других элементов.
/// </summary>
public sealed partial class LanguageIdToDefinitionConverter: IValueConverter
{
    [MethodImpl(NO.NoInlining)]
    public LanguageIdToDefinitionConverter() { }
}

/// <summary>
/// Определение языка для отображения в селекторе (Settings).
/// </summary>
public sealed record LanguageDefinition(int Id, string NativeName, string CultureName, int DisplayOrder) : INotifyPropertyChanged
{
    /// <summary>
    /// Событие для оповещения об изменении DisplayName при смене языка.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Отображаемое имя в UI: для Auto — локализованный ResString.LanguageAuto, для остальных — NativeName.
    /// </summary>
    public string DisplayName => Id == 0
        ? CarScannerMaui.Resources.Strings.ResString.LanguageAuto
        : NativeName;

    /// <summary>
    /// Only DisplayName is reported. For the Auto entry its getter reads ResString.LanguageAuto
    /// again on every access, instead of using the NativeName captured at creation.
    /// </summary>
    [MethodImpl(NO.NoInlining)]
    internal void NotifyDisplayNameChanged() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayName)));
}
}
