using CarScannerMaui.Common;
using CarScannerMaui.Common.Services.Popups;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>The picker's answer: the chosen value goes to the caller's callback and the page closes.</summary>
public partial class ItemWithValueSelectorPage
{
    private Action<ValueItemWithTranslation>? selectedCallback;

    private async void ReturnChoice(ValueItemWithTranslation item)
    {
        if (selectedCallback == null)
        {
            // Opened with values only ("item" JSON): the choice is shown.
            await AlertActions.ShowLocalizedAlertAsync("Selected", $"{item.CustomStringValue} - {item.DisplayTranslation} - {item.StringIndex}", "CancelText");
            return;
        }
        // A tap also selects the row: the caller gets one answer.
        var callback = selectedCallback;
        selectedCallback = null;
        callback(item);
        if (Navigation.NavigationStack.LastOrDefault() == this)
            await Navigation.PopAsync();
        else if (Navigation.ModalStack.LastOrDefault() == this)
            await Navigation.PopModalAsync();
    }
}
