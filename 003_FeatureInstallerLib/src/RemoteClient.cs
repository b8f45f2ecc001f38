using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace FeatureInstallerLib
{
    /// <summary>
    /// The connection settings shared by the cloud tunnel (NetworkProxy).
    /// </summary>
    public static class RemoteClient
    {
        /// <summary>
        /// The local address that reaches the internet, or null to let the OS choose.
        /// </summary>
        public static IPAddress? SrcAddress { get; set; }

        /// <summary>
        /// SHA-256 (hex) of the relay certificate's public key. A certificate that does not pass the
        /// system's checks is accepted only when its key has this hash.
        /// </summary>
        public static string? PinnedPublicKeySha256 { get; set; } = Environment.GetEnvironmentVariable("FI_RELAY_KEY_SHA256");

        public static bool ValidateServerCertificate(object sender, X509Certificate? certificate, X509Chain? chain, SslPolicyErrors sslPolicyErrors)
        {
            if (certificate == null)
                return false;
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;
            var pin = PinnedPublicKeySha256;
            return !string.IsNullOrEmpty(pin)
                && string.Equals(Convert.ToHexString(SHA256.HashData(certificate.GetPublicKey())), pin, StringComparison.OrdinalIgnoreCase);
        }
    }
}
