using CarScannerMaui.Common;
using static CarScannerMaui.Resources.Strings;
using System.Globalization;
using System.Runtime.CompilerServices;
using NO = System.Runtime.CompilerServices.MethodImplOptions;

namespace CarScannerMaui;
public static partial class Localization {

/// <summary>
/// Каталог поддерживаемых языков (ниже хардкод по проекту ResStrings\Strings).
/// Используется для экрана настроек и для преобразования Id → язык/культура в <see cref="LocalizationService"/>.
/// </summary>
public static class LanguageCatalog
{
    /// <summary>
    /// The Auto entry has an empty culture name.
    /// </summary>
    public const int AutoId = 0;
    public const int RussianId = 2;

    /// <summary>
    /// Ids must be unique: ById is built with ToDictionary, which throws on a duplicate when the
    /// type initializes. Every id in the display order below must exist here, or First throws.
    /// </summary>
    private static readonly IReadOnlyList<LanguageDefinition> _items = 
    [
        new(AutoId          , ResString.LanguageAuto   , string.Empty, 0),
        new(1               , "English (United States)", "en"     ,    1),
        new(RussianId       , "Русский"                , "ru"     ,    2),
        new(3               , "Українська"             , "ru-UA"  ,    3),
        new(4               , "Deutsch"                , "de"     ,    4),
        new(5               , "Francais"               , "fr"     ,    5)
    ];

    /// <summary>Сортировка для DisplayItems: Auto, Français, English, Русский, Українська, Deutsch.</summary>
    private static readonly IReadOnlyList<LanguageDefinition> _displayItems =
        [.. new[] { AutoId, 5, 1, RussianId, 3, 4 }.Select(id => _items.First(x => x.Id == id))];

    private static readonly IReadOnlyDictionary<int, LanguageDefinition> ById = _items.ToDictionary(x => x.Id, x => x);

    private static EventHandler? _cultureChanged;

    public static IReadOnlyList<LanguageDefinition> Items => _items;

    /// <summary>Список языков для отображения в Picker (в порядке отображения).</summary>
    public static IReadOnlyList<LanguageDefinition> DisplayItems => _displayItems;

    /// <summary>
    /// Сообщает, что культура приложения изменилась (например, Picker смена языка).
    /// При подписке срабатывает сразу, если культура уже не InvariantCulture.
    /// </summary>
    public static event EventHandler? CultureChanged
    { 
        [MethodImpl(NO.NoInlining)]
        add 
        { 
            _cultureChanged += value;
            var current = LocalizationResourceManager.Instance.CurrentCulture;
            
            // The check compares references with the InvariantCulture instance. Only the handler
            // being added is called at once, with a null sender.
            if (!ReferenceEquals(current, CultureInfo.InvariantCulture))
                value(null, EventArgs.Empty); 
        } 
        remove => _cultureChanged -= value; 
    }

    /// <summary>
    /// Culture listeners are notified first. Then every entry raises DisplayName, so the Auto label
    /// picks up the new text.
    /// </summary>
    [MethodImpl(NO.NoInlining)]
    public static void NotifyCultureChanged()
    {
        _cultureChanged?.Invoke(null, EventArgs.Empty);

        foreach (var item in Items)
            item.NotifyDisplayNameChanged();
    }
}
}
