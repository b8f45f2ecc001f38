/*
 * Relays bytes between two TCP connections in one of two modes, chosen by whether a local endpoint
 * is given. In passive mode it listens on the port of the remote endpoint. For each accepted
 * socket it dials the remote endpoint and pumps data both ways. In active mode it dials the local
 * endpoint and then the remote endpoint, sends a client and service header, and waits for one
 * reply byte. It may then wrap the remote side in TLS before pumping data both ways. All pumps and
 * the accept loop share one cancellation source, which Cancel signals.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.Logging;

namespace FeatureInstallerLib
{
    public class NetworkProxy
    {
        private readonly ILogger _logger;
        /// <summary>
        /// In active mode the local socket binds to this address, with the OS choosing the port.
        /// </summary>
        private readonly IPAddress _localAdapter;
        private readonly IPEndPoint _localEp;
        private readonly IPEndPoint _remoteEp;
        private readonly int _srcPort;
        private readonly string _clientId;
        private readonly string _serviceId;
        private readonly bool _remoteUsingSsl;
        /// <summary>
        /// The passive listener binds to all IPv4 interfaces.
        /// </summary>
        private readonly IPAddress? _listenOn = IPAddress.Any;

        /// <summary>
        /// One token source serves the whole proxy: cancelling it ends the accept loop and every
        /// pump's reads and writes.
        /// </summary>
        private readonly CancellationTokenSource _cancel = new();

        /// <summary>
        /// This value is shared by all proxies. Active mode binds each outgoing remote socket to
        /// this address with port 0, so the OS picks the port. A null value leaves the socket
        /// unbound.
        /// </summary>
        public static IPAddress WanAddress { get; set; } = IPAddress.Any;

        public NetworkProxy(ILogger logger, IPAddress localAdapter, IPEndPoint localEp, IPEndPoint? remoteEp, string clientId, string serviceId, bool remoteUsingSsl)
        {
            _logger = logger;
            _localAdapter = localAdapter;
            _localEp = localEp;
            _remoteEp = remoteEp;
            _clientId = clientId;
            _serviceId = serviceId;
            _remoteUsingSsl = remoteUsingSsl;
            // Passive mode listens on the port of the endpoint it relays to.
            _srcPort = remoteEp?.Port ?? 0;
            _logger.LogInformation("new netproxy: {serviceId}: {localEp} <=> {remoteEp}", _serviceId, _localEp, _remoteEp);
        }

        /// <summary>
        /// A null local endpoint selects passive mode. In passive mode the task runs until
        /// cancellation stops the listener. In active mode it completes once both connections are
        /// up and the pumps have started.
        /// </summary>
        public async Task Run()
        {
            if (null == _localEp)
            {
                // passive mode
                await RunPassive();
            }
            else
            {
                // active mode
                await RunActive();
            }
        }

        Task RunPassive()
        {
            return CreateTcpServer(ConnectionHandler, _cancel.Token);

        }

        /// <summary>
        /// Handles one accepted client: it dials the remote endpoint, then runs one pump per
        /// direction. A failed dial is logged and rethrown, so the accept loop's wrapper closes the
        /// client socket.
        /// </summary>
        async Task ConnectionHandler(Socket remoteSocket, CancellationToken stoppingToken)
        {
            _logger.LogInformation("remote connected");

            // Nagle is disabled so small writes go out at once, and linger is off so closing
            // returns immediately.
            var targetSocket = new TcpClient
            {
                NoDelay = true,
                LingerState = new LingerOption(false, 0)
            };
            try
            {
                _logger.LogInformation("target: {remoteEp}",_remoteEp);
                await targetSocket.ConnectAsync(_remoteEp, stoppingToken);
                _logger.LogInformation("connected to: {remoteEp}", _remoteEp);
                targetSocket.Client.SetKeepAlive();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "target connect exception");
                throw;
            }
            _logger.LogInformation("target connected");

            Stream localStream = targetSocket.GetStream();
            // The stream owns the socket, so closing the stream also closes the accepted
            // connection.
            Stream remoteStream = new NetworkStream(remoteSocket, true);
            // When its read side ends, each pump closes the opposite side. That makes the other
            // pump's read return or fail, so it ends as well.
            var pump1 = Task.Factory.StartNew(async () =>
            {
                _logger.LogInformation("starting local endpoint data-exchange thread");
                await ExchangeDataAsync(localStream, remoteStream, "<--", _localEp?.ToString()!);
                remoteStream.Close();
            }, stoppingToken);

            var pump2 = Task.Factory.StartNew(async () =>
            {
                _logger.LogInformation("starting remote endpoint dataexchange thread");
                await ExchangeDataAsync(remoteStream, localStream, "-->", _remoteEp?.ToString()!);
                targetSocket.Close();
            }, stoppingToken);

            Task.WaitAll([pump1, pump2], stoppingToken);
        }

        private async Task RunActive()
        {
            // The socket is bound to the local adapter with port 0, so the OS picks the source
            // port.
            var localSocket = new TcpClient(new IPEndPoint(_localAdapter, 0))
            {
                NoDelay = true,
                LingerState = new LingerOption(false, 0)
            };
            TcpClient remoteSocket;
            if (WanAddress != null)
                remoteSocket = new TcpClient(new IPEndPoint(WanAddress, 0));
            else
                remoteSocket = new TcpClient();
            remoteSocket.NoDelay = true;
            remoteSocket.LingerState = new LingerOption(false, 0);

            try
            {
                _logger.LogInformation("local: {localEp}",_localEp);
                // The local endpoint is dialled first, so if it fails the exception propagates
                // before any remote connection is attempted.
                await localSocket.ConnectAsync(_localEp, _cancel.Token);
                _logger.LogInformation("connected to: {localEp}", _localEp);
                localSocket.Client.SetKeepAlive();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "local connect exception");
                throw;
            }
            _logger.LogInformation("local connected");

            try
            {
                _logger.LogInformation("remote: {remoteEp}", _remoteEp);
                await remoteSocket.ConnectAsync(_remoteEp, _cancel.Token);
                _logger.LogInformation("connected to: {remoteEp}", _remoteEp);
                remoteSocket.Client.SetKeepAlive();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "remote connect exception");
                throw;
            }
            _logger.LogInformation("remote connected");

            Stream localStream = localSocket.GetStream();
            Stream remoteStream = remoteSocket.GetStream();
            // The header names the client and service to the remote side. For example, client id
            // "A" and service id "B" give "A;B" plus a newline, four bytes in all.
            var header = System.Text.Encoding.UTF8.GetBytes(_clientId + ";" + _serviceId + "\n");
            await remoteStream.WriteAsync(header);
            // Check if ssl proxy responds to our initial protocol handshake...
            if (-1 == remoteStream.ReadByte())
            {
                // seems to have called quits, don't switch to ssl
                return;
            }
            // The single byte read above counts as the reply and is not forwarded to the local
            // side. TLS is layered over the already open stream, after the plain header exchange.
            if (_remoteUsingSsl)
            {
                _logger.LogInformation("establishing ssl connection");
                // With leaveInnerStreamOpen set to false, closing the TLS stream also closes the
                // network stream beneath it. Certificate checks go to
                // RemoteClient.ValidateServerCertificate.
                var sslStream = new SslStream(remoteStream, false, new RemoteCertificateValidationCallback(RemoteClient.ValidateServerCertificate), null);
                try
                {
                    // The name is passed as the target host name. An authentication failure closes
                    // the remote socket and returns without relaying, while other exceptions
                    // propagate.
                    sslStream.AuthenticateAsClient("CertificateServices");
                }
                catch (AuthenticationException)
                {
                    remoteSocket.Close();
                    return;
                }
                remoteStream = sslStream;
            }
            // The pumps are not awaited, so RunActive returns while data keeps flowing until
            // either side closes or Cancel is called.
            _ = Task.Factory.StartNew(async () =>
            {
                _logger.LogInformation("starting local endpoint dataexchange thread");
                await ExchangeDataAsync(localStream, remoteStream, "<--", _localEp.ToString());
                remoteStream.Close();
            });

            _ = Task.Factory.StartNew(async () =>
            {
                _logger.LogInformation("starting remote endpoint dataexchange thread");
                await ExchangeDataAsync(remoteStream, localStream, "-->", _remoteEp.ToString());
                localSocket.Close();
            });
        }

        /// <summary>
        /// Through the shared token, this stops the passive accept loop and ends pending pump reads
        /// and writes.
        /// </summary>
        public void Cancel()
        {
            _logger.LogInformation("netproxy: {serviceId}: canceling proxy connection", _serviceId);
            _cancel.Cancel();
        }

        /// <summary>
        /// Accepts connections until the token is cancelled and hands each socket to the action on
        /// its own task. Exceptions from the action are logged and close that socket. Accept errors
        /// other than cancellation are logged, and the loop goes on.
        /// </summary>
        async Task CreateTcpServer(Func<Socket, CancellationToken, Task> action, CancellationToken cancelToken)
        {
            var listener = new TcpListener(_listenOn!, _srcPort);
            _logger.LogInformation("listener created for port: {port}", _srcPort);
            // At most two pending connections are queued while waiting to be accepted.
            listener.Start(2);
            _logger.LogInformation("listener started for port: {port}", _srcPort);
            while (!cancelToken.IsCancellationRequested)
            {
                try
                {
                    var socket = await listener.AcceptSocketAsync(cancelToken);
                    socket.NoDelay = true;
                    socket.SetKeepAlive();
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        // On Windows only, linger is also turned off for the accepted socket.
                        socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontLinger, true);
                    }
                    _ = Task.Run(async () =>
                    {
                        try
                        {
                            await action(socket, cancelToken);
                        }
                        catch (Exception ex)
                        {
                            _logger.LogError(ex, "action exception");
                            socket.Close();
                        }
                    }, cancelToken);
                }
                catch (OperationCanceledException)
                { break; }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "acceptsocketasync exception");
                }
            }
            // Execution reaches this point once cancellation breaks the accept loop.
            listener.Stop();
            _logger.LogInformation("listener stopped for port: {port}", _srcPort);
        }

        /// <summary>
        /// Copies from one stream to the other until the reader reports end of stream, an error
        /// occurs or the proxy is cancelled. Every outcome ends in the finally block, which closes
        /// both streams, so one direction ending tears down the pair. For example, a 1500-byte read
        /// writes buffer bytes 0 to 1499 and flushes them before the next read.
        /// </summary>
        async Task ExchangeDataAsync(Stream readFrom, Stream writeTo, string hdr, string ep)
        {
            try
            {
                // The buffer holds 4096 bytes, so one read returns at most that many, and larger
                // transfers take several rounds.
                var buffer = new byte[0x1000];
                _logger.LogInformation("netproxy: {serviceId}: reading from {ep}", _serviceId, ep);
                while (!_cancel.Token.IsCancellationRequested)
                {
                    var readCount = await readFrom.ReadAsync(buffer, _cancel.Token);
                    if (0 < readCount)
                    {
                        _logger.LogInformation("netproxy: {serviceId}: {hdr}: received {cnt} bytes from {ep}", _serviceId, hdr, readCount, ep);
                        await writeTo.WriteAsync(buffer.AsMemory(0, readCount), _cancel.Token);
                        await writeTo.FlushAsync();
                    }
                    else if (0 == readCount)
                    {
                        // A zero-byte read means the peer closed its sending side.
                        _logger.LogInformation("netproxy: {serviceId}: connection closed: {ep}", _serviceId, ep);
                        break;
                    }
                }
            }
            catch (SocketException se)
            {
                _logger.LogError(se, "SocketException: netproxy: {serviceId}: connection terminated: {hdr}", _serviceId, hdr);
            }
            catch (IOException io)
            {
                _logger.LogError(io, "IOException: netproxy: {serviceId}: connection terminated: {hdr}", _serviceId, hdr);
            }
            catch (AggregateException aex)
            {
                _logger.LogError(aex, "AggregateException: netproxy: {serviceId}: connection terminated: {hdr}", _serviceId, hdr);
            }
            catch (OperationCanceledException oex)
            {
                // Cancellation is logged like the other failures and still reaches the finally
                // block.
                _logger.LogError(oex, "netproxy: {serviceId}: operation canceled", _serviceId);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Exception: netproxy: {serviceId}: connection terminated: {hdr}", _serviceId, hdr);
            }
            finally
            {
                try
                {
                    // Any error from closing either stream is swallowed, so it does not escape the
                    // pump.
                    readFrom.Close();
                    writeTo.Close();
                }
                catch { }
            }
        }
    }

    public static class NetworkExtensions
    {
        /// <summary>
        /// Turns on TCP keep-alive. Both values are in seconds, so by default an idle connection is
        /// probed after 5 seconds and then every 5 seconds.
        /// </summary>
        public static void SetKeepAlive(this Socket pSocket, int pTime = 5, int pInterval = 5)
        {
            pSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            pSocket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.TcpKeepAliveTime, pTime);
            pSocket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.TcpKeepAliveInterval, pInterval);
        }
    }
}
