/*
 * Finds a local IPv4 address that can reach the outside network. Adapters are checked in the order
 * the system lists them. For each adapter that is up, every non-loopback IPv4 address tries a TCP
 * connect to the probe address, and the first address that connects is returned.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace FeatureInstallerLib
{
    public class NetworkUtils
    {

        private static IPAddress _defaultAddress = IPAddress.Any;
        // A setting (FI_PROBE_ADDRESS) points the probe elsewhere, e.g. at 127.0.0.1 for runs and tests.
        private static readonly IPAddress GoogleIpV4 = IPAddress.Parse(Environment.GetEnvironmentVariable("FI_PROBE_ADDRESS") ?? "8.8.8.8");
        private static readonly IPAddress GoogleIpV6 = IPAddress.Parse("2001:4860:4860::8888");

        public static IPAddress? GetOnlineInterfaceAddress()
        {
            var adapters = NetworkInterface.GetAllNetworkInterfaces();
            return FindOnlineAdapter(adapters);
        }

        /// <summary>
        /// Returns null if no address connects. The probe blocks on each connect until it succeeds
        /// or fails. A failure, wrapped by Wait in an AggregateException, moves on to the next
        /// address.
        /// </summary>
        static IPAddress? FindOnlineAdapter(IEnumerable<NetworkInterface> nics)
        {
            foreach (var ni in nics)
            {
                if (ni.OperationalStatus == OperationalStatus.Up)
                {
                    var props = ni.GetIPProperties();
                    foreach (var uni in props.UnicastAddresses)
                    {
                        if (!IPAddress.IsLoopback(uni.Address) && uni.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            // Binding to the candidate address with port 0 makes the probe leave
                            // through that address. The finally block disposes the client even
                            // when the address is returned.
                            var tcpClient = new TcpClient(new IPEndPoint(uni.Address, 0));
                            try
                            {
                                tcpClient.ConnectAsync(GoogleIpV4, 53).Wait();
                                return uni.Address;
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            finally
                            {
                                tcpClient.Dispose();
                            }
                        }
                    }
                }
            }
            return null;
        }

    }
}
