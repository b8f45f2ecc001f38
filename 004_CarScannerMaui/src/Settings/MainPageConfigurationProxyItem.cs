/*
 * Represents one main page button: its MainPageButtons value picks an image file name, a title
 * built on demand from AppResources, and a rule that decides from the OBD reader's status whether
 * the button is enabled. The two constructors that take no visibility subscribe to the reader's
 * StatusChanged event. Each status change then raises change notices for IsVisible and IsEnabled,
 * so bound views re-read the rule, and UnsubscribeFromEvents detaches again. Visibility is stored
 * through IsVisibleForConfiguration, while IsVisible, the title and the command are left out of
 * the JSON.
 */
using CarScannerMaui.Common;
using CarScannerMaui.MainView;
using CarScannerMaui.OBD2;
using LocalizationResourceManager.Maui;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Windows.Input;

namespace CarScannerMaui.Settings;

public partial class MainPageConfigurationProxyItem : INotifyPropertyChanged
{
    private MainPageButtons _ButtonType;
    private bool _IsVisible;
    private string _Image;
    private ICommand _TapProcessor;

    /// <summary>
    /// Set only by BuildButtonProperties and invoked on each read of IsEnabled.
    /// </summary>
    private Func<bool> IsAvailableFunc { get; set; }

    /// <summary>
    /// Enables the button only while the reader is in the Working state.
    /// </summary>
    private static Func<bool> AvailableWhenConnectedToECU => () =>
    {
        return OBD2.OBD2.OBDReader.CurrentStatus == OBDDataReaderStatus.Working;
    };

    /// <summary>
    /// Either the Working or the Connected state counts as available.
    /// </summary>
    private static Func<bool> AvailableWhenConnectedToELMorECU => () =>
    {
        return OBD2.OBD2.OBDReader.CurrentStatus == OBDDataReaderStatus.Working || OBD2.OBD2.OBDReader.CurrentStatus == OBDDataReaderStatus.Connected;
    };

    private static Func<bool> AvailableAlways => () =>
    {
        return true;
    };

    /// <summary>
    /// Only the Disconnected state enables the button, as used for the ELM connect button.
    /// </summary>
    private static Func<bool> AvailableWhenDisconnected => () =>
    {
        return OBD2.OBD2.OBDReader.CurrentStatus == OBDDataReaderStatus.Disconnected;
    };

    /// <summary>
    /// This value is serialized, but BuildButtonProperties recomputes it from the button type.
    /// </summary>
    public string Image
    {
        get
        {
            return _Image;
        }
        set
        {
            _Image = value;
        }
    }

    [JsonIgnore]
    LocalizedString _LocalizedString;
    [JsonIgnore]
    public LocalizedString LocalizedString
    {
        get
        {
            return _LocalizedString;
        }
        set
        {
            _LocalizedString = value;
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    // A command is not stored: the main screen gives each item its command when it shows it.
    [JsonIgnore]
    public ICommand TappedCommand
    {
        get
        {
            return _TapProcessor;
        }
        set
        {
            _TapProcessor = value;
        }
    }

    static MainPageConfigurationProxyItem()
    {
    }

    /// <summary>
    /// Json.NET uses this constructor when reading the stored list. Only the event is attached
    /// here; the image, title and rule are built once the ButtonType setter receives a value
    /// different from the current one.
    /// </summary>
    public MainPageConfigurationProxyItem()
    {
        OBD2.OBD2.OBDReader.StatusChanged += OBDReader_StatusChanged;
    }

    /// <summary>
    /// The new status itself is not used. The notices make bindings read IsVisible and IsEnabled
    /// again, and IsEnabled re-runs the rule against the current status.
    /// </summary>
    private void OBDReader_StatusChanged(OBDDataReaderStatus NewStatus)
    {
        NotifyVisibleChanged();
    }
    /// <summary>
    /// Writes the field and builds the properties directly, because the setter skips building when
    /// the new value equals the current one. It follows the reader's status like the other constructor.
    /// </summary>
    public MainPageConfigurationProxyItem(MainPageButtons ButtonType)
    {
        _ButtonType = ButtonType;
        BuildButtonProperties(ButtonType);
        OBD2.OBD2.OBDReader.StatusChanged += OBDReader_StatusChanged;
    }

    /// <summary>
    /// Goes through the property setters, so nothing is built when ButtonType equals the field's
    /// default value, and this constructor does not subscribe to StatusChanged.
    /// </summary>
    public MainPageConfigurationProxyItem(MainPageButtons ButtonType, bool IsVisible)
    {
        this.ButtonType = ButtonType;
        this.IsVisible = IsVisible;
    }

    public MainPageButtons ButtonType
    {
        get
        {
            return _ButtonType;
        }
        set
        {
            // Assigning the current type again skips the rebuild.
            if (_ButtonType != value)
            {
                _ButtonType = value;
                BuildButtonProperties(value);
            }
        }
    }

    /// <summary>
    /// Looks up the image and the title by the enum value's name. A button missing from imageMap
    /// gets an empty image, one missing from titles shows its enum name, and values not listed in
    /// the switch, such as None, are always available.
    /// </summary>
    private void BuildButtonProperties(MainPageButtons value)
    {
        Dictionary<string, Func<string>> imageMap = new()
        {

                { nameof(MainPageButtons.PIDs), () => "e_connector3.png" },
                { nameof(MainPageButtons.ResetFlashver), () => "connect.png" },
                { nameof(MainPageButtons.Histograms), () =>"barchart.png" },
                { nameof(MainPageButtons.EcuInformation), () => "car_info.png" },
                { nameof(MainPageButtons.SavedFileRead), () => "open_file.png" },
                { nameof(MainPageButtons.Map), () => "map.png" },
                { nameof(MainPageButtons.ClearFlashvar), () => "clear_flashvar.png" },
                { nameof(MainPageButtons.CustomScreen), () => "custom_screen.png" },
                { nameof(MainPageButtons.ReadFaults), () => "ecu_fault.png" },
                { nameof(MainPageButtons.AppInformation), () => "info.png" },
                { nameof(MainPageButtons.GeneralSettings), () => "settings.png" },
                { nameof(MainPageButtons.Dashboards), () => "dashboard.png" },
                { nameof(MainPageButtons.CustomPIDs), () => "tune.png" },
                { nameof(MainPageButtons.ConnectELM), () => "connect.png" },
                { nameof(MainPageButtons.Screenshots), () => "camera.png" },
                { nameof(MainPageButtons.ProfileSettings), () => "e_connector2.png" },
                { nameof(MainPageButtons.ConnectECU), () => "connect_car.png" },
                { nameof(MainPageButtons.Discover), () => "e_connector3.png" },
                { nameof(MainPageButtons.Updates), () => "updates.png" },
                { nameof(MainPageButtons.ExecuteCommand), () => "execute.png" },
            };

        // Titles are functions, so each is evaluated only when the LocalizedString generator runs,
        // reading the resources and the used profile at that moment. Example: with no profile in
        // use, the ConnectECU title is AppResources.Connect followed by a single space.
        Dictionary<string, Func<string>> titles = new()
        {
                { nameof(MainPageButtons.Discover), () => AppResources.ProfileDiscovery },
                { nameof(MainPageButtons.PIDs), () => AppResources.PIDs },
                { nameof(MainPageButtons.CustomPIDs), () => AppResources.AdditionalPIDs },
                { nameof(MainPageButtons.ResetFlashver), () => AppResources.ResetFlashver },
                { nameof(MainPageButtons.Histograms), () => AppResources.PIDsHistogram },
                { nameof(MainPageButtons.EcuInformation), () => AppResources.ECUInformation },
                { nameof(MainPageButtons.SavedFileRead), () => AppResources.ReadSavedFile },
                { nameof(MainPageButtons.Map), () => AppResources.NaviMap },
                { nameof(MainPageButtons.ClearFlashvar), () =>  AppResources.ClearFlashvar },
                { nameof(MainPageButtons.CustomScreen), () =>AppResources.CustomScreen },
                { nameof(MainPageButtons.ReadFaults), () => AppResources.ReadFaults },
                { nameof(MainPageButtons.AppInformation), () => AppResources.ProgramInformation },
                { nameof(MainPageButtons.GeneralSettings), () => AppResources.GeneralSettings },
                { nameof(MainPageButtons.Dashboards), () => AppResources.Dashboards },
                { nameof(MainPageButtons.ConnectELM), () => AppResources.ConnectToELM },
                { nameof(MainPageButtons.Screenshots), () => AppResources.Screenshots },
                { nameof(MainPageButtons.ProfileSettings), () => $"{AppResources.Profile} {Settings.UsedOBDProfile?.ProfileName ?? ""}" },
                { nameof(MainPageButtons.ConnectECU), () => $"{AppResources.Connect} {Settings.UsedOBDProfile?.ProfileName ?? ""}" },
                { nameof(MainPageButtons.Updates), () => AppResources.UpdateCheck },
                { nameof(MainPageButtons.ExecuteCommand), () => AppResources.ExecuteCommand}
            };

        string Image = string.Empty;
        if (imageMap.TryGetValue(value.ToString(), out var image)) {Image = image() ; }
        this.Image = Image;
        // The generator closes over the titles map and the button value.
        LocalizedString = new LocalizedString(() => titles.TryGetValue(value.ToString(), out var title) ? title() : value.ToString());
        IsAvailableFunc = value switch
        {
            MainPageButtons.Discover => AvailableAlways,
            MainPageButtons.ConnectELM => AvailableWhenDisconnected,
            MainPageButtons.ConnectECU => AvailableWhenConnectedToELMorECU,
            MainPageButtons.PIDs => AvailableWhenConnectedToECU,
            MainPageButtons.ResetFlashver => AvailableWhenConnectedToECU,
            MainPageButtons.Histograms => AvailableWhenConnectedToECU,
            MainPageButtons.EcuInformation => AvailableWhenConnectedToECU,
            MainPageButtons.SavedFileRead => AvailableAlways,
            MainPageButtons.Map => AvailableAlways,
            MainPageButtons.ClearFlashvar => AvailableWhenConnectedToECU,
            MainPageButtons.CustomScreen => AvailableAlways,
            MainPageButtons.ReadFaults => AvailableWhenConnectedToECU,
            MainPageButtons.AppInformation => AvailableAlways,
            MainPageButtons.GeneralSettings => AvailableAlways,
            MainPageButtons.Dashboards => AvailableAlways,
            MainPageButtons.CustomPIDs => AvailableAlways,
            MainPageButtons.ProfileSettings => AvailableWhenConnectedToELMorECU,
            MainPageButtons.Screenshots => AvailableAlways,
            MainPageButtons.Updates => AvailableAlways,
            MainPageButtons.ExecuteCommand => AvailableWhenConnectedToELMorECU,
            _ => AvailableAlways
        };
    }

    /// <summary>
    /// Internal, so other code in the assembly can also make both bindings refresh.
    /// </summary>
    internal void NotifyVisibleChanged()
    {
        OnPropertyChanged(nameof(IsVisible));
        OnPropertyChanged(nameof(IsEnabled));
    }

    /// <summary>
    /// Shares its field with IsVisible but raises no notice. Because IsVisible is excluded from
    /// JSON, this property is what persists the button's visibility.
    /// </summary>
    public bool IsVisibleForConfiguration
    {
        get
        {
            return _IsVisible;
        }
        set
        {
            _IsVisible = value;
        }
    }

    [JsonIgnore]
    public bool IsVisible
    {
        get
        {
            return _IsVisible;
        }
        set
        {
            // Raises PropertyChanged only when the value actually changes.
            if (_IsVisible != value)
            {
                _IsVisible = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// The result is not cached: each read runs the rule against the reader's status at that
    /// moment.
    /// </summary>
    [JsonIgnore]
    public bool IsEnabled => IsAvailableFunc.Invoke();

    /// <summary>
    /// While subscribed, the reader's event holds a delegate to this item and keeps it reachable;
    /// removing a handler that was never added does nothing.
    /// </summary>
    public void UnsubscribeFromEvents()
    {
        OBD2.OBD2.OBDReader.StatusChanged -= OBDReader_StatusChanged;
    }
}
