// Stand-in for Mono.Android's Android.Net (Uri, WifiState) and Android.Net.Wifi: a Wi-Fi radio that
// keeps its configured networks in memory. It starts joined to the network named by the environment
// variable ANDROID_WIFI_SSID (not joined without one); enabling a configured network joins it.
namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private Uri(string scheme, string schemeSpecificPart, string fragment)
        {
            Scheme = scheme;
            SchemeSpecificPart = schemeSpecificPart;
            Fragment = fragment;
        }

        public string Scheme { get; }

        public string SchemeSpecificPart { get; }

        public string Fragment { get; }

        /// <summary>The path of a hierarchical URI (file:///x/y gives /x/y).</summary>
        public string Path
        {
            get
            {
                if (SchemeSpecificPart == null || !SchemeSpecificPart.StartsWith("//"))
                    return null;
                var afterAuthority = SchemeSpecificPart[2..];
                int slash = afterAuthority.IndexOf('/');
                return slash < 0 ? "" : System.Uri.UnescapeDataString(afterAuthority[slash..]);
            }
        }

        public static Uri FromParts(string scheme, string ssp, string fragment) => new(scheme, ssp, fragment);

        public static Uri Parse(string uriString)
        {
            int colon = uriString.IndexOf(':');
            int hash = uriString.IndexOf('#');
            string scheme = colon > 0 ? uriString[..colon] : null;
            string rest = colon > 0 ? uriString[(colon + 1)..] : uriString;
            string fragment = null;
            if (hash > colon)
            {
                fragment = uriString[(hash + 1)..];
                rest = uriString[(colon + 1)..hash];
            }
            return new Uri(scheme, rest, fragment);
        }

        internal static Uri FromFile(string path) => new("file", "//" + new System.Uri(path).AbsolutePath, null);

        public override string ToString() =>
            (Scheme != null ? Scheme + ":" : "") + SchemeSpecificPart + (Fragment != null ? "#" + Fragment : "");
    }

    public enum WifiState
    {
        Disabling = 0,
        Disabled = 1,
        Enabling = 2,
        Enabled = 3,
        Unknown = 4,
    }
}

namespace Android.Net.Wifi
{
    public enum SupplicantState
    {
        Disconnected,
        Scanning,
        Associating,
        Associated,
        Completed,
    }

    public class WifiConfiguration : Java.Lang.Object
    {
        public string Ssid { get; set; }

        public int NetworkId { get; set; } = -1;
    }

    public class WifiInfo : Java.Lang.Object
    {
        internal WifiInfo(string ssid)
        {
            SSID = ssid ?? "<unknown ssid>";
            // The access point's hardware address is not known: a locally administered one stands in.
            BSSID = ssid != null ? "02:00:00:00:00:01" : null;
            SupplicantState = ssid != null ? SupplicantState.Completed : SupplicantState.Disconnected;
        }

        public string SSID { get; }

        public string BSSID { get; }

        public SupplicantState SupplicantState { get; }
    }

    public class WifiManager : Java.Lang.Object
    {
        private readonly List<WifiConfiguration> _networks = new();
        private int _nextId;

        internal WifiManager()
        {
            var ssid = Environment.GetEnvironmentVariable("ANDROID_WIFI_SSID");
            ConnectionInfo = new WifiInfo(string.IsNullOrEmpty(ssid) ? null : "\"" + ssid.Trim('"') + "\"");
        }

        /// <summary>
        /// Wi-Fi is always reported on; on a device these follow the radio's state.
        /// </summary>
        public Android.Net.WifiState WifiState => Android.Net.WifiState.Enabled;

        public bool IsWifiEnabled => true;

        public WifiInfo ConnectionInfo { get; private set; }

        public IList<WifiConfiguration> ConfiguredNetworks
        {
            get
            {
                lock (_networks)
                    return _networks.ToList();
            }
        }

        public int AddNetwork(WifiConfiguration config)
        {
            lock (_networks)
            {
                var existing = _networks.FirstOrDefault(n => n.Ssid == config.Ssid);
                if (existing != null)
                    return existing.NetworkId;
                var added = new WifiConfiguration { Ssid = config.Ssid, NetworkId = _nextId++ };
                _networks.Add(added);
                return added.NetworkId;
            }
        }

        public bool Disconnect()
        {
            ConnectionInfo = new WifiInfo(null);
            return true;
        }

        /// <summary>
        /// Joining happens at once and ConnectionInfo changes before this returns; Android connects
        /// asynchronously.
        /// </summary>
        public bool EnableNetwork(int networkId, bool attemptConnect)
        {
            WifiConfiguration network;
            lock (_networks)
                network = _networks.FirstOrDefault(n => n.NetworkId == networkId);
            if (network == null)
                return false;
            if (attemptConnect)
                ConnectionInfo = new WifiInfo(network.Ssid);
            return true;
        }
    }
}
