/*
 * Lists brands or shows one model's details, depending on the navigation parameters.
 * ApplyQueryAttributes stores the query, and OnNavigatedTo reads it. ModelSelectorParameters sets
 * the model name. BrandSelectorParameters with a ModelModel fill the model, years and optional
 * region data, then return early. Without them, the brand list is rebound. Tapping a brand row
 * opens its profiles.
 */
using CarScannerMaui.Activities;
using CarScannerMaui.Serialization.Brands;
using CarScannerMaui.ViewModels;
using SettingsPage = CarScannerMaui.Settings.SettingsPages.SettingsRootPage;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class BrandSelectorPage : ContentPage, IQueryAttributable
{
    private IDictionary<string, object>? navigationQuery;

    public BrandSelectorPage()
    {
        InitializeComponent();

        SettingsLabel.Tapped += SettingsLabel_Tapped;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The query is only kept here, so that OnNavigatedTo can read it.
        navigationQuery = query;
    }


    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // The activity frame is reset to one column on every arrival.
        activityFrame.SetValue(Grid.ColumnSpanProperty, 1);
        // Only the first value of this type counts; a null query gives null and nothing changes.
        var modelParameters = navigationQuery?.Values.OfType<ModelSelectorParameters>().FirstOrDefault();
        if (modelParameters?.ModelName is not null)
        {
            ViewModel.ModelName = RemoveBracketsContent(modelParameters.ModelName);
        }

        var parameters = navigationQuery?.Values.OfType<BrandSelectorParameters>().FirstOrDefault();
        if (parameters?.ModelModel is not null)
        {
            ViewModel ??= new BrandsViewModel();
            ModelModel mm = parameters.ModelModel;
            ViewModel.Model = mm.model;
            ViewModel.ModelName = RemoveBracketsContent(mm.displayname);
            
            // Old years are cleared before the new model's years become the picker's binding
            // context.
            if (ViewModel.Years is not null)
                ViewModel.Years.Clear();
            Year.BindingContext = mm.years;
            var prefs = Microsoft.Maui.Storage.Preferences.Default;
            // A missing key or a false value leaves the Model picker's binding context unchanged.
            if (prefs.ContainsKey("simpleRegionMode"))
            {
                bool simpleRegionMode = prefs.Get("simpleRegionMode", false);
                if (simpleRegionMode)
                    Model.BindingContext = mm.modelyears;
            }
            // Returning here skips the list refresh below, so model detail navigation never
            // rebinds the brands.
            return;
        }

        if (ViewModel is not null)
        {
            // Setting null first makes the view rebind even when Models is the same collection
            // instance as before.
            collectionView.ItemsSource = null;
            collectionView.ItemsSource = ViewModel.Models;
            ViewModel.IsBusy = false;
            activityFrame.IsVisible = false;
        }
    }

    public BrandsViewModel ViewModel { get; private set; } = new();

    private void SettingsLabel_Tapped(object sender, EventArgs e) => Shell.Current.GoToAsync(nameof(SettingsPage));

    /// <summary>
    /// Rows whose binding context is not a string are ignored.
    /// </summary>
    private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // A brand row opens that brand's profiles.
        if (sender is BindableObject { BindingContext: string brand })
            await CarScannerMaui.Navigation.SettingsRoutes.GoToAsync(nameof(ProfileSelectorPage), new Dictionary<string, object> { ["Brand"] = brand });
    }
}
