using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ProxySettings;
using CarScannerMaui.Dashboard.Widgets;
using CarScannerMaui.Dashboard.Widgets.Gauges;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;

namespace CarScannerMaui;

/// <summary>
/// Picker sources. Properties backed by a field are built on first read and then shared, so their
/// translated labels stay in the language active at that moment. The properties without a field
/// build a new list on every read.
/// </summary>
public static class StaticLists
{
    private static List<string>? _ConnectionPickerItems;
    private static List<string>? _Numbers0_300;
    private static List<string>? _DoubleFormats;
    private static List<string>? _DashboardItemTypesList;
    private static List<DescriptionPage>? _DashboardPageTypes;
    private static List<string>? _SoundsList;
    private static List<EnumOption<FuelTypes>>? _FuelTypesList;
    private static List<EnumOption<FuelFlowCalculationSchemes>>? _FuelFlowCalculationSchemesList;
    
    /// <summary>
    /// The steps are uneven: 0 to 30 to 60, then every 10 up to 300.
    /// </summary>
    public static List<string> Numbers0_300 => _Numbers0_300 ??= new List<string>
    {
        "0", "30", "60", "70", "80", "90", "100",
        "110", "120", "130", "140", "150", "160", "170",
        "180", "190", "200", "210", "220", "230", "240", "250", "260", "270", "280", "290", "300"
    };
        
    public static List<string> ConnectionPickerItems => _ConnectionPickerItems ??= new List<string>
    {
        Translate.Lang("WIFI"),
        Translate.Lang("BLE_BETA"),
        Translate.Lang("CLASSIC_BLUETOOTH")
    };
        
    /// <summary>
    /// Built again on every read, so it always follows the current language.
    /// </summary>
    public static List<string> AndroidConnectionMethods => new List<string>
    {
        Translate.Lang("AND1305"),
        Translate.Lang("AND1306"),
        Translate.Lang("AND1307"),
        Translate.Lang("AND1308")
    };

    /// <summary>
    /// These are .NET custom format strings, and the quoted unit is copied as literal text. For
    /// example, 1234.5 formats as "1,234.5 L/100km", with the group separator taken from the
    /// culture.
    /// </summary>
    public static List<string> DoubleFormats => _DoubleFormats ??= new List<string>
    {
        "#,##0.### 'L/100km'",
        "#,##0.### 'MPG'",
        "#,##0.### 'km/L'"
    };
    public static List<string> Protocols => new List<string>
    {
        "AUTO, ISO 15765-4 CAN (11 bit ID, 500 Kbaud)",
        "AUTO, ISO 15765-4 CAN (29 bit ID, 500 Kbaud)",
        "AUTO, ISO 15765-4 CAN (11 bit ID, 250 Kbaud)",
        "AUTO, ISO 15765-4 CAN (29 bit ID, 250 Kbaud)",
        "ISO 15765-4 CAN (11 bit ID, 500 Kbaud)",
        "ISO 15765-4 CAN (29 bit ID, 500 Kbaud)",
        "ISO 15765-4 CAN (11 bit ID, 250 Kbaud)",
        "ISO 15765-4 CAN (29 bit ID, 250 Kbaud)",
        "SAE J1939 CAN (29 bit ID)"
    };
    public static List<string> AdaptiveTimingsList => new List<string> { "OFF", "AUTO1", "AUTO2" };
    public static List<string> ATSTList => new List<string> {  "00"  , "20", "55", "64", "96", "C8", "FF"};
    public static List<string> DTCModesList => new List<string> { "Mode $07", "Mode $0A" };
    /// <summary>
    /// This caches whatever list object the first read returns. Later reads and registrations all
    /// use that same object.
    /// </summary>
    public static List<string> DashboardItemTypesList => _DashboardItemTypesList ??= CarScannerMaui.Dashboard.Dashboard.DashboardItemTypesList;
    
    /// <summary>
    /// Duplicates are not checked, so registering a name twice lists it twice.
    /// </summary>
    public static void RegisterDashboardItemType(string typename)
    {
       
        DashboardItemTypesList.Add(typename);
    }
    
    /// <summary>
    /// ToList makes a separate sorted copy, so entries added here never reach PageDescription. The
    /// sort happens only once, and later registrations are appended at the end, unsorted.
    /// </summary>
    public static List<DescriptionPage> DashboardPageTypes => _DashboardPageTypes ??= CarScannerMaui.Dashboard.Dashboard.PageDescription.OrderBy(d => d.General).ToList();

    public static void RegisterDashboardType(DashboardPageModel dash)
    {
        // A null TYPE throws before anything is added.
        if(dash.TYPE == null)
            throw new NullReferenceException("Name tag in page dashboard cannot be null for internal types. Use instanceof dashmodel to identify the type");
        ;
        DashboardPageTypes.Add(new DescriptionPage(dash.TYPE, dash.GeneralType, dash.TypeLabel));
    }
    
    public static List<string> Units => new List<string> { "Celsius", "Fahrenheit" };
    public static List<string> BoostCalculationSchemesList => new List<string> { "Absolute", "Relative"};
    /// <summary>
    /// Underscores in the sound names become spaces. For example, a value named A_B is shown as "A
    /// B".
    /// </summary>
    public static List<string> SoundsList => _SoundsList ??= AudioManager.SupportedSounds.Select(s => s.ToString().Replace("_", " ")).ToList(); 
    public static List<string> EngineVolumeList => new List<string> { "0L", "0.1L", "0.2L", "0.3L", "0.4L", "0.5L", "0.6L", "0.7L", "0.8L", "0.9L", "1.0L", "1.1L", "1.2L", "1.3L", "1.4L", "1.5L", "1.6L", "1.7L", "1.8L", "1.9L", "2.0L", "2.1L", "2.2L", "2.3L", "2.4L", "2.5L", "2.6L", "2.7L", "2.8L", "2.9L", "3.0L", "3.1L", "3.2L", "3.3L", "3.4L", "3.5L", "3.6L", "3.7L", "3.8L", "3.9L", "4.0L", "4.1L", "4.2L", "4.3L", "4.4L", "4.5L", "4.6L", "4.7L", "4.8L", "4.9L", "5.0L", "5.1L", "5.2L", "5.3L", "5.4L", "5.5L", "5.6L", "5.7L", "5.8L", "5.9L", "6.0L", "6.1L", "6.2L", "6.3L", "6.4L", "6.5L", "6.6L", "6.7L", "6.8L", "6.9L", "7.0L" };
    public static List<EnumOption<FuelTypes>> FuelTypesList => _FuelTypesList ??= FuelTypes.Petrol.ToList();
    public static List<EnumOption<FuelFlowCalculationSchemes>> FuelFlowCalculationSchemesList => _FuelFlowCalculationSchemesList ??= FuelFlowCalculationSchemes.OBD2Standard.ToList();
}
