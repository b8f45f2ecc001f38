/*
 * Code-behind for the profile selection screen, whose state lives in a ProfileSelectorPageModel
 * used as its BindingContext. Query attributes load a brand hint and may apply a search string.
 * Sorting is turned off while the search string is applied and back on when the page loads. A tap
 * opens the contact-developer menu.
 */
using CarScannerMaui.Navigation;
using CarScannerMaui.ProfilesV2;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class ProfileSelectorPage : ContentPage, IQueryAttributable
{
    /// <summary>
    /// The model is assigned before InitializeComponent, so XAML bindings resolve against it. The
    /// getter casts BindingContext and throws if it has been replaced with another type.
    /// </summary>
    ProfileSelectorPageModel Model { get => (ProfileSelectorPageModel)BindingContext; set => BindingContext = value; }
    public ProfileSelectorPage()
    {
        Model = new ProfileSelectorPageModel();
        InitializeComponent();
        Loaded += ProfileSelectorPage_Loaded;
    }

    private void LoadHint(string brand)
    {
        Model.LoadHint(brand);
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // LoadHint always runs. A missing or non-string "Brand" value loads an empty hint.
        if (query.TryGetValue("Brand", out var brand))
        {
            if (brand is string brandStr)
            {
                LoadHint(brandStr);
            }
            else
            {
                LoadHint(string.Empty);
            }
        }
        else
        {
            LoadHint(string.Empty);
        }

        if (query.TryGetValue("SearchString", out var shs))
        {
            // Sorting is switched off only when a "SearchString" key is present. A null or
            // non-string value clears the search to an empty string.
            Model.ShouldSort = false;
            if (shs is string searchString)
            {
                if(string.IsNullOrEmpty(searchString))
                {
                    Model.SearchString = string.Empty;
                }
                else
                {
                    Model.SearchString = searchString;
                }
            }
            else
            {
                Model.SearchString = string.Empty;
            }
        }
    }


    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        Model.OnNavigatedTo();
    }

    private void ProfileSelectorPage_Loaded(object? sender, EventArgs e)
    {
        // Turns sorting back on, undoing the switch-off made when a search string was applied.
        Model.ShouldSort = true;
    }

    private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {
        AppNavigation.Go(AppNavigation.Definition("contactDeveloperMenu", "Settings", "CarInfoPage"));
    }
}
