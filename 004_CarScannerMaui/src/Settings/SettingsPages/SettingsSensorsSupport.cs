using CarScannerMaui.Models.View;

namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>The navigation the sensors settings pages use: forward arrivals and pushes with values for the page.</summary>
internal static class SettingsSensorsNavigation
{
    extension(NavigatedToEventArgs args)
    {
        /// <summary>The page was pushed (not uncovered by a page popping off it).</summary>
        public bool IsForwardNavigation => args.NavigationType is not (NavigationType.Pop or NavigationType.PopToRoot or NavigationType.Remove);
    }

    extension(View view)
    {
        /// <summary>A layout's CascadeInputTransparent (other views have none: false).</summary>
        public bool CascadeInputTransparent => view is Layout { CascadeInputTransparent: true };
    }

    /// <summary>The element's visual parents, nearest first.</summary>
    public static IEnumerable<IVisualTreeElement> GetVisualTreeAncestors(this IVisualTreeElement element)
    {
        for (var parent = element.GetVisualParent(); parent != null; parent = parent.GetVisualParent())
            yield return parent;
    }

    /// <summary>Pushes page after handing it the values (as query attributes).</summary>
    public static Task PushAsync(this INavigation navigation, Page page, IDictionary<string, object> parameters)
    {
        if (page is IQueryAttributable attributable)
            attributable.ApplyQueryAttributes(parameters);
        return navigation.PushAsync(page);
    }
}

internal partial class PIDItemDataTemplateSelector
{
    /// <summary>
    /// Custom sensors get the editable row in the custom sensors' list; elsewhere every sensor gets
    /// the fixed row (a tap opens the sensor's page).
    /// </summary>
    protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
        (item is PidListSensorModel { IsCustom: true } && container?.BindingContext is ViewModels.PidListModel { CustomOnly: true }
            ? EditableCustomPID : NonEditablePID)!;
}
