/*
 * Lets the user pick one value from a searchable list. Items come either from a navigation
 * arguments object, which also gives the title and the selection callback, or from "item" JSON
 * holding the values. Items keeps the full list, and FilteredItems is the bound list that each
 * search change fills again. Both the CollectionView selection and a tap on a row's grid pass the
 * chosen item to ReturnChoice.
 */
using CarScannerMaui.Common;
using CarScannerMaui.Common.Services.Popups;
using CommunityToolkit.Maui.Core.Extensions;
using System.Collections.ObjectModel;
using System.Diagnostics;
using CarScannerMaui.Navigation.Arguments;

namespace CarScannerMaui.Coding.PagesV2;

public partial class ItemWithValueSelectorPage : ContentPage, IQueryAttributable
{
    /// <summary>
    /// The full, unfiltered list; searching reads it but never changes it.
    /// </summary>
    IEnumerable<ValueItemWithTranslation> Items = new ObservableCollection<ValueItemWithTranslation>();
    /// <summary>
    /// The same instance is kept for the page's whole life and is refilled in place, so the bound
    /// view stays attached.
    /// </summary>
    public ObservableCollection<ValueItemWithTranslation> FilteredItems { get; private set; } = new ObservableCollection<ValueItemWithTranslation>();

    public ItemWithValueSelectorPage()
    {
        InitializeComponent(); 
    }

    public void ApplyQueryAttributes(IDictionary<string,object> query)
    {
        // The caller's arguments (title, values, current value, the callback that gets the
        // choice), or the values as "item" JSON.
        if (query.TryGetValue("args", out var value) && value is ItemWithValueSelectorPageNavigationArgs args)
        {
            Title = args.Title;
            selectedCallback = args.SelectedCallback;
            Items = args.Items.ToObservableCollection();
            SetFilteredCollection(Items);
            return;
        }
        // This path sets no title or callback, only the values.
        var parameter = query["item"].ToString();
        var item = Json.Deserialize<ValueSelectionItem>(parameter);
        Items = item.Values.ToObservableCollection();
        SetFilteredCollection(Items);
    }

    private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        try
        {
            if (Items == null) SetFilteredCollection(Enumerable.Empty<ValueItemWithTranslation>());
            // A null, empty or single-space search shows every item again.
            if ((e.NewTextValue == null) || (e.NewTextValue == "") || (e.NewTextValue == " "))
            {
                SetFilteredCollection(Items ?? Enumerable.Empty<ValueItemWithTranslation>());
                return;
            }
            // Filtering runs over a copy of the full list taken at this point.
            var collectionCopy = new List<ValueItemWithTranslation>(Items!);
            var searchTerm = e.NewTextValue;
            // A term starting with "0x" is read as hex and turned into decimal text, e.g. "0x1A"
            // becomes "26", so matching runs against decimal strings.
            if (searchTerm.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                var val = IntegerConversions.ConvertHexStringToInt(searchTerm);
                searchTerm = val.ToString();
            }
            // If the term ends up empty, the whole copy is shown.
            if (string.IsNullOrEmpty(searchTerm))
            {
                SetFilteredCollection(collectionCopy);
            }
            else
            {
                // An item matches if its read value, translation or display value contains the
                // term, ignoring case, e.g. "26" matches "26" or "126".
                var filteredResult = collectionCopy.Where(i =>
                    i.ReadValue.Contains(searchTerm, StringComparison.OrdinalIgnoreCase) ||
                    i.DisplayTranslation!.Contains(searchTerm, StringComparison.OrdinalIgnoreCase) ||
                    i.DisplayValue.Contains(searchTerm, StringComparison.OrdinalIgnoreCase));
                SetFilteredCollection(filteredResult);
            }
        }
        catch (Exception ex)
        {
            // A failed filter is only written to debug output, and FilteredItems keeps what it
            // held before.
            Debug.WriteLine($"!!! ERROR: {ex.Message}  \n{ex.StackTrace}");
        }
    }

    private void SetFilteredCollection(IEnumerable<ValueItemWithTranslation> input)
    {
        // Clears and adds again one item at a time, so the view gets a change notice for each
        // item.
        FilteredItems.Clear();
        foreach (var item in input)
            FilteredItems.Add(item);
    }

    private void page_Loaded(object sender, EventArgs e)
    {
    }

    private void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (sender is CollectionView cv)
        {
            // If the selection is not a value item, nothing is returned.
            var items = cv.SelectedItem as ValueItemWithTranslation;
            if (items is not null)
                ReturnChoice(items);
        }
    }

    private async void itemGrid_Tapped(object sender, TappedEventArgs e)
    {
        if (sender is Grid cv)
        {
            // The grid's BindingContext is the item of the row that was tapped.
            var items = cv.BindingContext as ValueItemWithTranslation;
            if (items is not null)
                ReturnChoice(items);
        }
    }
}
