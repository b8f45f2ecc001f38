using CarScannerMaui.DTCv2;
using CarScannerMaui.OBD2;
using CarScannerMaui.Tools;

namespace CarScannerMaui.DTC
{
    /// <summary>What the wizard's setup page was opened for.</summary>
    public enum DTCWizardSetupModes { Read, Clear }

    /// <summary>How the wizard's start page reads: the wizard (Normal) or the unit-by-unit pages (Expert).</summary>
    public enum DTCSearchType { Normal, Expert }

    /// <summary>The car brand the trouble-code search is tuned for.</summary>
    public enum Brand { None, VAG, BMW, Mercedes, Toyota, Ford, GM, Hyundai, Changan, Other }

    /// <summary>How the brand's units are reached: UDS (ISO 14229), KWP2000, or only listened to (Monitor).</summary>
    public enum Emulation { UDS, KWP, Monitor }

    /// <summary>The brand and access chosen for the trouble-code search (kept for the session).</summary>
    public static class SearchLiveBrandEmulaiton
    {
        public static Brand Brand { get; set; } = Brand.None;
        public static Emulation Emulation { get; set; } = Emulation.UDS;
    }

    /// <summary>The car's services the wizard asks.</summary>
    internal static class obd2
    {
        public static class UdsService
        {
            /// <summary>World manufacturer identifiers of the Volkswagen group (VW, Audi, Skoda, Seat, Porsche, Bentley, Lamborghini).</summary>
            private static readonly string[] VagWmi = ["WVW", "WV1", "WV2", "WAU", "WUA", "TMB", "VSS", "WP0", "WP1", "SCB", "ZHW", "3VW", "9BW"];

            /// <summary>True when the VIN (mode 09 02) starts with a VAG manufacturer id; false without an answer.</summary>
            public static Task<bool> IsVAGVehicleAsync() => Task.Run(() =>
            {
                if (OBDDataReader.Instance.CurrentStatus is not (OBDDataReaderStatus.Connected or OBDDataReaderStatus.Working or OBDDataReaderStatus.Reading))
                    return false;
                string vin = "";
                var request = new OBDRequest("0902") { MAX_TRY_COUNT = 1 };
                request.ResponseDecoded += (r, data, ok, header) =>
                {
                    if (ok && data.Length > 3 && data[0] == 0x49 && vin.Length == 0)
                        vin = System.Text.Encoding.ASCII.GetString(data[3..]).Trim('\0', ' ');
                };
                ELM327.Instance().Request(request, false, null, CancellationToken.None);
                return vin.Length >= 3 && VagWmi.Contains(vin[..3]);
            });
        }
    }

    /// <summary>The diagnostic log the wizard writes to (the app's file log).</summary>
    public sealed class AIHelper
    {
        public static AIHelper Current { get; } = new();

        public void Log(string text, int level) => FileLogger.Instance.LogMessage($"[{level}] {text}");
    }

    public static class ShellLogExtensions
    {
        public static void AddLog(this Shell shell, string text, int level) => AIHelper.Current.Log(text, level);
    }

    /// <summary>The wizard's profile command set: without a loaded profile, the basic one.</summary>
    public static class DTCWizardProfileUtils
    {
        public static IEnumerable<DTCModeCommand> GetOBDPIDs()
        {
            var protocol = OBDReader.Instance.OBDProtocol;
            return [new MODE03(protocol), new MODE07(protocol), new MODE0A(protocol)];
        }
    }

    /// <summary>The wizard's setup page opened to read (the start page's read route).</summary>
    public class DTCLoadingPage : DTCWizardSetupPage, IQueryAttributable
    {
        void IQueryAttributable.ApplyQueryAttributes(IDictionary<string, object> query) => SetupMode = DTCWizardSetupModes.Read;
    }

    /// <summary>The wizard's setup page opened to clear (the start page's clear route).</summary>
    public class DTCErase : DTCWizardSetupPage, IQueryAttributable
    {
        void IQueryAttributable.ApplyQueryAttributes(IDictionary<string, object> query) => SetupMode = DTCWizardSetupModes.Clear;
    }

    /// <summary>The brand choice for the search: one button per brand; the choice is kept and the page closes.</summary>
    public class SelectBrandPage : Controls.ContentPagePlus
    {
        public SelectBrandPage()
        {
            Title = "Brand";
            var list = new VerticalStackLayout { Padding = 20, Spacing = 8 };
            foreach (var brand in Enum.GetValues<Brand>().Where(b => b != Brand.None))
            {
                var button = new Button { Text = brand.ToString(), StyleId = "btnBrand" + brand };
                button.Clicked += async (_, _) =>
                {
                    SearchLiveBrandEmulaiton.Brand = brand;
                    SearchLiveBrandEmulaiton.Emulation = Emulation.UDS;
                    await Shell.Current.GoToAsync("..");
                };
                list.Children.Add(button);
            }
            Content = new ScrollView { Content = list };
        }
    }
}

namespace CarScannerMaui
{
    public partial class App
    {
        /// <summary>The user's choices for the diagnostic pages.</summary>
        public static AppOptions Options { get; } = new();
    }

    public sealed class AppOptions
    {
        public DTC.DTCSearchType DTCSearchType
        {
            get => Settings.SharedSettings.DtcToNewStyle ? DTC.DTCSearchType.Expert : DTC.DTCSearchType.Normal;
            set => Settings.SharedSettings.DtcToNewStyle = value == DTC.DTCSearchType.Expert;
        }
    }

    /// <summary>What lives as long as the app: the reader.</summary>
    public static class KeepAlive
    {
        public static Evo evo { get; } = new();

        public sealed class Evo
        {
            public OBDReader OBDReader => OBDReader.Instance;
        }
    }

    public partial class MainPage
    {
        /// <summary>The requests of a set of trouble-code commands, in order.</summary>
        public static OBDRequest[] createRequestForPIDs(IEnumerable<DTC.DTCModeCommand> commands) =>
            commands.Select(c => c.CreateRequest()).ToArray();
    }
}

namespace CarScannerMaui.Localizations
{
    public static partial class Langs
    {
        public static class ResErrors
        {
            public static string strError => CarScannerMaui.AppResources.Error;
        }
    }
}
