/*
 * Fills in the display fields of the fault codes recorded in a data recorder session and shows
 * them. Shell hands the session to the page through a query parameter. Each time the page is
 * navigated to, every code in the session's cluster is looked up in the shared DTC service for its
 * brand, country flag, definition and status meanings, and only then does the session become the
 * binding context. The toolbar can export the cluster as CSV, and tapping a code opens a web
 * reference page for it.
 */
using System.Collections.ObjectModel;
using CarScannerMaui.DTC;
using CarScannerMaui.DriveCyclesV2;
using static CarScannerMaui.DTC.DTCStatusHelper;

namespace CarScannerMaui.DataRecorder;

public partial class DataRecorderDTCViewerPage : IQueryAttributable
{
    /// <summary>
    /// Holds the session taken from the navigation query and stays null until a query carries it.
    /// </summary>
    DataRecorderData? _mDataRecorder;

    public DataRecorderDTCViewerPage()
    {
        InitializeComponent();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // A query without the parameter (Shell applies an empty one on a push) keeps the session
        // given before; `as` leaves null if the value has another type.
        if (query.TryGetValue(DataRecorderData.ParameterName, out var data))
            _mDataRecorder = data as DataRecorderData;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // The items are filled before the page is bound, so the view binds to codes that already
        // have their text set.
        FilterDTCs();
        BindingContext = _mDataRecorder;
    }

    /// <summary>
    /// A failure on one code is shown as a permanent message, and the loop then goes on with the
    /// next code.
    /// </summary>
    void FilterDTCs()
    {
        var cluster = _mDataRecorder.GetDTCCluster();

        foreach (DTCItemV2 dtc in cluster)
        {
            try
            {
                var manufacturer = MainPage.Instance.DTCS.CarManufacturer(dtc.Code); // Can return or null or "Specific"

                string manufac = string.Empty;

                // Only codes with one of these three prefixes get the manufacturer text; any other
                // code keeps an empty string, unless a country name is added below.
                if (dtc.Code.StartsWith(DTCItemV2.Ptx) ||
                    dtc.Code.StartsWith(DTCItemV2.Bsx) ||
                    dtc.Code.StartsWith(DTCItemV2.Ux))
                {
                    manufac = " " + manufacturer;
                }

                // We do not want the default table anymore, just the specific brand table, if there is one available

                var country = MainPage.Instance.DTCS.CarCountry(dtc.Code);  // Can return null

                // Comment this If statement in case we only want the brand

                if (country is not null)
                {
                    manufac += " " + country.Name; // Now we have either "Specific" or BMW (Germany)
                }

                // The no-error code skips the lookup and gets the translated "none" texts instead.
                if (dtc.Code != DTCService.NoErrorCode)
                {
                    // If no manufacturer was found, the default table is used; otherwise the
                    // brand-specific one is.
                    var dTCDefinition = manufacturer is null ? MainPage.Instance.DTCS.DefaultDefinition(dtc.Code) : 
                                                               MainPage.Instance.DTCS.Definition(dtc.Code);

                    if (dTCDefinition != null)
                    {
                        if (!string.IsNullOrWhiteSpace(country?.FlagFile))
                        {
                            ScopeGlobalization.LockDefaultScope();
                            {
                                country?.UpdateFlagUrl();

                                if (country is not null)
                                {
                                    // The flag is set only when the country has a flag file;
                                    // otherwise these four fields keep whatever values they had.
                                    dtc.CountryImgUrl = country.FlagUrl!;
                                    dtc.CountryImgBottom = 20;
                                    dtc.CountryImgWidth = 50;
                                    dtc.CountryImgHeight = 30;
                                }
                            }
                            ScopeGlobalization.UnlockDefaultScope();
                        }

                        dtc.Show = true;

                        dtc.Description = dTCDefinition.Description;
                        dtc.System = dTCDefinition.System;
                        dtc.Manufacturer = manufac;
                        dtc.PossibleCause = dTCDefinition.PossibleCause;

                        // The details come from a second lookup keyed by code number and status,
                        // separate from the definition found above.
                        dtc.CodeDeatails = MainPage.Instance.DTCS.Definition(dtc.CodeNumber,
                                                                             dtc.Status);

                        // Split() with no arguments splits on whitespace, and runs of whitespace
                        // leave empty tokens, which the loop below skips.
                        dtc.SplittedStatusCode = dtc.Status.Split().ToList();

                        dtc.SplittedCodeDeatails = dtc.CodeDeatails.Split().ToList();

                        dtc.DTCStatuses = new ObservableCollection<BrandAndDescription>();

                        // Intersect yields the distinct tokens found in both lists, in status
                        // order. For example, status "X Y Z" and details "Y Q X" give X then Y.
                        var items = dtc.SplittedStatusCode.Intersect(dtc.SplittedCodeDeatails);

                        foreach (var item in items)
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                // The token's position in the details list picks the description
                                // at the same position in the definition's DtcStatuses. In the
                                // example, X is at index 2 and Y at index 0.
                                var index = dtc.SplittedCodeDeatails.FindIndex(dd => dd.Equals(item));

                                if (index >= 0)
                                {
                                    dtc.DTCStatuses.Add(new BrandAndDescription
                                    {
                                        Brand = item,
                                        Description = dTCDefinition.DtcStatuses[index].Description
                                    });
                                }
                            }

                        }

                        dtc.Definition = dTCDefinition;
                    }
                    else
                    {
                        // Only the description is set here; Show and the other fields are left
                        // unchanged.
                        dtc.Description = MyTranslate.DTC_Service01_7DF_No_Description_Available;
                    }
                }
                else
                {
                    dtc.Description = MyTranslate.DTC_Service01_7DF_None;
                    dtc.System = MyTranslate.DTC_Service01_7DF_NoneDescription;
                }
            }
            catch (Exception err)
            {
                ViewMessage.ShowMessagePermanent($"Error: {err.Message}");
            }
        }
    }

    void ToolbarExport_Tapped()
    {
        if (_mDataRecorder is not null)
        {
            // The export task is not awaited. Each code is written through its ToString.
            _ = Exports.ExportToCSV(PIDS.DTCCommand.Service01_7DF,
                                    MyTranslate.Export_Analysis_DTCs_Header,
                                    _mDataRecorder.DiagnosticResult, " - Summary",
                                    _mDataRecorder.GetDTCCluster().Select(z => z.ToString()));
        }
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
    }

    void dtcItem_Tapped(object? sender, TappedEventArgs e)
    {
        if(sender is Layout layout)
        {
            if(layout.BindingContext is DTCItemV2 dtc)
            {
                // The reference query uses the code number, not the full code string.
                string lnk = $"{MyLinks.L_Site_DTC_Reference}index.php?OBD2Request={dtc.CodeNumber}";


                _ = LaunchBrowserExplicitly([new Uri(lnk)]);
            }
        }
    }
}
