// Stand-in for the feature installer's diagnostic relay: the remote server that a validated code
// names as its endpoint, to which the installation run opens a tunnel so that the car is reached
// from there. It listens on 127.0.0.1 only, takes the tunnel's opening line ("vin;code"), gives the
// one-byte go-ahead, then speaks TLS with a self-signed certificate of its own (its key's SHA-256 is
// what the app pins, FI_RELAY_KEY_SHA256) and hands the car's side of the tunnel to its user.
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace DiagnosticRelay;

public sealed class Relay : IDisposable
{
    readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    readonly X509Certificate2 _certificate;

    public Relay()
    {
        using var key = RSA.Create(2048);
        // The name the tunnel checks the certificate against.
        var request = new CertificateRequest("CN=CertificateServices", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        _certificate = X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
        KeySha256 = Convert.ToHexString(SHA256.HashData(certificate.GetPublicKey()));
        _listener.Start();
    }

    /// <summary>The relay's address as a code names it, "host:port".</summary>
    public string Endpoint => $"127.0.0.1:{((IPEndPoint)_listener.LocalEndpoint).Port}";

    /// <summary>SHA-256 (hex) of the certificate's public key, the value FI_RELAY_KEY_SHA256 pins.</summary>
    public string KeySha256 { get; }

    /// <summary>Takes the next tunnel: its opening line and, after the handshake, the stream to the car.</summary>
    public async Task<(string Header, SslStream Car)> AcceptAsync()
    {
        var client = await _listener.AcceptTcpClientAsync();
        var stream = client.GetStream();
        var header = new List<byte>();
        for (int b; (b = stream.ReadByte()) is not '\n' and not -1;)
            header.Add((byte)b);
        stream.WriteByte(1);
        var tls = new SslStream(stream);
        await tls.AuthenticateAsServerAsync(_certificate);
        return (Encoding.UTF8.GetString(header.ToArray()), tls);
    }

    public void Dispose()
    {
        _listener.Stop();
        _certificate.Dispose();
    }
}
