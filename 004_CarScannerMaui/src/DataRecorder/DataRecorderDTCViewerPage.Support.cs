using System.Globalization;
using CarScannerMaui.DTC;

namespace CarScannerMaui.DataRecorder
{
    /// <summary>What the recorded-DTC viewer is handed: a recorded session's trouble codes and its summary line.</summary>
    class DataRecorderData
    {
        public static string ParameterName => nameof(DataRecorderData);

        readonly DataRecordContainer container;

        public DataRecorderData(DataRecordContainer container) => this.container = container;

        /// <summary>The session's codes (the list the viewer fills in and shows).</summary>
        public List<DTCItemV2> DTCs => container.DTCs;

        public List<DTCItemV2> GetDTCCluster() => container.DTCs;

        /// <summary>The session and how many codes it holds, e.g. "20240601-120000_car_rec: 2 DTC".</summary>
        public string DiagnosticResult => $"{container.Title}: {container.DTCs.Count} DTC";
    }

    public partial class DataRecorderDTCViewerPage
    {
        /// <summary>The toolbar's export (a toolbar item takes a command, not a parameterless method).</summary>
        public Command ExportCommand => new(ToolbarExport_Tapped);

        static async Task LaunchBrowserExplicitly(Uri[] uris)
        {
            foreach (var uri in uris)
                await Launcher.Default.OpenAsync(uri);
        }
    }

    /// <summary>
    /// Exports a list of codes to a CSV file (in the cache folder, named after the command and the
    /// suffix) and hands it to Share: the result line, the header, one quoted row per code.
    /// </summary>
    public static class Exports
    {
        public static async Task<string> ExportToCSV(string command, string header, string result, string suffix, IEnumerable<string> rows)
        {
            static string Quote(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";
            var path = Path.Combine(FileSystem.CacheDirectory, $"DTC_{command}{suffix}_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
            var lines = new[] { Quote(result), Quote(header) }.Concat(rows.Select(Quote));
            await File.WriteAllLinesAsync(path, lines);
            await Share.Default.RequestAsync(new ShareFileRequest { Title = result, File = new ShareFile(path) });
            return path;
        }
    }

    /// <summary>Runs a block under the invariant culture (Lock) until Unlock restores the previous one.</summary>
    public static class ScopeGlobalization
    {
        static CultureInfo? saved;

        public static void LockDefaultScope()
        {
            saved = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public static void UnlockDefaultScope()
        {
            if (saved != null)
                CultureInfo.CurrentCulture = saved;
            saved = null;
        }
    }
}

namespace CarScannerMaui.DriveCyclesV2
{
    public static partial class ViewMessage
    {
        /// <summary>A message that stays: shown as an alert on the current page.</summary>
        public static void ShowMessagePermanent(string text) =>
            MainThread.BeginInvokeOnMainThread(() => Application.Current?.Windows.FirstOrDefault()?.Page?.DisplayAlertAsync("", text, MyTranslate.OK));
    }
}

namespace CarScannerMaui.DTC
{
    /// <summary>The codes' texts looked up for a recorded session.</summary>
    public sealed class DTCDefinition
    {
        public string Description { get; init; } = "";
        public string System { get; init; } = "";
        public string PossibleCause { get; init; } = "";
        /// <summary>The status bits' texts, in the order of Definition(number, status)'s names.</summary>
        public List<BrandAndDescription> DtcStatuses { get; init; } = [];
    }

    /// <summary>The country of a car maker (its flag, when the app has one).</summary>
    public sealed class DTCCountry
    {
        public string Name { get; init; } = "";
        public string FlagFile { get; init; } = "";
        public string? FlagUrl { get; private set; }

        public void UpdateFlagUrl() => FlagUrl = string.IsNullOrEmpty(FlagFile) ? null : $"flags/{FlagFile}";
    }

    /// <summary>
    /// The code tables: generic (SAE) codes from DTCDescriptions; manufacturer-specific codes
    /// (P1/B1/U1) belong to the brand chosen for the DTC search ("Specific" without one).
    /// </summary>
    public sealed class DTCDefinitions
    {
        static bool IsSpecific(string code) => code.StartsWith(DTCItemV2.Ptx) || code.StartsWith(DTCItemV2.Bsx) || code.StartsWith(DTCItemV2.Ux);

        public string? CarManufacturer(string code) =>
            !IsSpecific(code) ? null : SearchLiveBrandEmulaiton.Brand == Brand.None ? "Specific" : SearchLiveBrandEmulaiton.Brand.ToString();

        public DTCCountry? CarCountry(string code) => !IsSpecific(code) ? null : SearchLiveBrandEmulaiton.Brand switch
        {
            Brand.VAG or Brand.BMW or Brand.Mercedes => new DTCCountry { Name = "Germany" },
            Brand.Toyota => new DTCCountry { Name = "Japan" },
            Brand.Ford or Brand.GM => new DTCCountry { Name = "USA" },
            Brand.Hyundai => new DTCCountry { Name = "Korea" },
            Brand.Changan => new DTCCountry { Name = "China" },
            _ => null,
        };

        public DTCDefinition? DefaultDefinition(string code)
        {
            var (system, description) = DTCDescriptions.Lookup(code);
            return string.IsNullOrEmpty(description) ? null : new DTCDefinition
            {
                Description = description,
                System = system,
                DtcStatuses = DTCStatusHelper.StatusNames(0xFF).Select(t => new BrandAndDescription { Description = t }).ToList(),
            };
        }

        /// <summary>The brand's table; the app has only the generic one.</summary>
        public DTCDefinition? Definition(string code) => DefaultDefinition(code);

        /// <summary>The status bits the definition explains, space separated (all of them).</summary>
        public string Definition(string number, string status) => string.Join(" ", DTCStatusHelper.StatusShortNames(0xFF));
    }
}

namespace CarScannerMaui
{
    public partial class MainPage
    {
        public static MainPage Instance { get; } = new();

        public DTC.DTCDefinitions DTCS { get; } = new();
    }

    public static partial class MyTranslate
    {
        public static string DTC_Service01_7DF_No_Description_Available => T(nameof(DTC_Service01_7DF_No_Description_Available));
        public static string DTC_Service01_7DF_None => T(nameof(DTC_Service01_7DF_None));
        public static string DTC_Service01_7DF_NoneDescription => T(nameof(DTC_Service01_7DF_NoneDescription));
        public static string Export_Analysis_DTCs_Header => T(nameof(Export_Analysis_DTCs_Header));
    }

    public static class MyLinks
    {
        /// <summary>The DTC reference site (a setting; on this machine the remote-services stand-in).</summary>
        public static string L_Site_DTC_Reference => Preferences.Get("SharedSettings.DtcReferenceUrl", "http://127.0.0.1:5080/dtc/");
    }

    public static class DTCService
    {
        /// <summary>The code a reply without trouble codes decodes to.</summary>
        public const string NoErrorCode = "P0000";
    }

    public static class PIDS
    {
        public static class DTCCommand
        {
            /// <summary>Mode 03 (stored codes) to all ECUs (functional address 7DF).</summary>
            public const string Service01_7DF = "03";
        }
    }
}
