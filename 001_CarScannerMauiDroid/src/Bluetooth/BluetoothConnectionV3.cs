/*
 * Provides an Android Bluetooth Classic RFCOMM link behind IBluetoothConnection, carrying raw
 * bytes to and from a device. ConnectAsync hands off to ConnectAsyncV2, which finds the device on
 * the adapter, discards any earlier socket, opens a new socket with one or more of four factory
 * methods picked by shared settings, and then stores the socket and its streams before setting
 * Connected. ReadBytesAsync, WriteBytesAsync and FlushAsync use the stream fields only while
 * Connected is true and the field is non-null, and return quietly otherwise. Disconect clears the
 * fields and closes the input, the output and then the socket. Progress text goes as ASCII to an
 * optional PCLDebugStream.
 */
using Android.Bluetooth;
using Android.Content;
using Android.Runtime;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;
using Java.IO;
using Java.Util;
using Microsoft.Maui.ApplicationModel;

namespace CarScannerMaui.Droid.Bluetooth
{
    internal class BluetoothConnectionV3 : IBluetoothConnection
    {
        private BluetoothSocket bt_socket;
        private Stream outStream;
        private BufferedInputStream inStream;

        /// <summary>
        /// Shared by every ReadBytesAsync call, so one read returns at most 2048 bytes; callers
        /// only ever get a fresh copy of the bytes received.
        /// </summary>
        private byte[] data = new byte[2048];

        public BluetoothConnectionV3()
        {
            this.KeepAlive = true;
            this.NoDelay = true;
            this.Connected = false;
        }

        public bool KeepAlive { get; set; }

        public bool NoDelay { get; set; }

        public bool Connected { get; private set; }

        public async ValueTask<byte[]> ReadBytesAsync()
        {
            // Checking Available() first means a read never waits for data that has not arrived;
            // callers poll and get an empty array meanwhile.
            if (inStream != null && Connected && inStream.Available() > 0)
            {
                int r;

                r = await inStream.ReadAsync(data, 0, data.Length);
                if (r > 0)
                {
                    byte[] rd = new byte[r];
                    Array.Copy(data, 0, rd, 0, r);
                    return rd;
                }
            }
            // Returned when not connected, when there is no input stream, when nothing is waiting,
            // or when the read yields zero or fewer bytes.
            return EmptyArrays.EmptyByteArray;
        }

        public async Task WriteBytesAsync(byte[] data)
        {
            // Payloads longer than 17 bytes are sent as 17-byte chunks, each through a recursive
            // call that takes the else branch; for example 40 bytes go out as 17, 17 and then 6.
            if (data.Length > 17)
            {
                for (int i = 0; i < data.Length; i += 17)
                {
                    int writeLength = data.Length - i;
                    if (writeLength > 17)
                    {
                        writeLength = 17;
                    }
                    byte[] sendData;
                    sendData = new byte[writeLength];
                    Array.Copy(data, i, sendData, 0, writeLength);
                    await WriteBytesAsync(sendData);
                }
            }
            else
            {
                // When not connected or without an output stream, the bytes are dropped without an
                // error.
                if (Connected && outStream != null)
                {
                    await outStream.WriteAsync(data, 0, data.Length);
                }
            }
        }

        public async Task FlushAsync()
        {
            if (Connected && outStream != null)
            {
                await outStream.FlushAsync();
            }
        }

        public bool NeedFlush
        {
            get
            {
                return true;
            }
        }

        public Task<bool> ConnectAsync(string device_id, PCLDebugStream debugStream)
        {
            return ConnectAsyncV2(device_id, debugStream);
        }

        // V2
        private void SafeClose(BluetoothSocket s)
        {
            // Null-safe, and any exception from Close is swallowed so cleanup paths can go on.
            try { s?.Close(); } catch { }
        }

        public async Task<bool> ConnectAsyncV2(string device_id, PCLDebugStream debugStream)
        {
            // Logging failures are swallowed so they never abort a connection attempt.
            async Task debugWriteString(string s)
            {
                try
                {
                    if (debugStream != null) await debugStream.WriteAsync(jd(s));
                }
                catch { }
            }

            var adapter = AndroidBluetooth2Manager.GetAdapter();
            if (adapter == null)
            {
                await debugWriteString("[BT] No Bluetooth adapter\r\n");
                return false;
            }

            // An active discovery scan is stopped before connecting; if that fails it is only
            // logged and the attempt goes on.
            try { if (adapter.IsDiscovering) adapter.CancelDiscovery(); }
            catch (Exception ex)
            {
                await debugWriteString($"[BT] CancelDiscovery error: {ex.Message}\r\n");
            }

            BluetoothDevice bt_device;
            // If the adapter rejects the device_id address, the attempt ends with false before any
            // existing socket is touched.
            try { bt_device = adapter.GetRemoteDevice(device_id); }
            catch (Exception ex)
            {
                await debugWriteString($"[BT] GetRemoteDevice failed: {ex.Message}\r\n");
                return false;
            }

            // Any earlier socket is closed and all state cleared, so a failed attempt below leaves
            // Connected false and no stale streams.
            try { this.bt_socket?.Close(); } catch { }
            this.bt_socket = null;
            this.Connected = false;
            this.inStream = null;
            this.outStream = null;

            // The standard Serial Port Profile UUID, used by methods 1 and 2 to find the service
            // record.
            var SPP_UUID = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");

            Func<BluetoothDevice, BluetoothSocket> Method1Create = d => d.CreateRfcommSocketToServiceRecord(SPP_UUID);
            Func<BluetoothDevice, BluetoothSocket> Method2Create = d => d.CreateInsecureRfcommSocketToServiceRecord(SPP_UUID);

            // Calls the non-public createRfcommSocket(int) through JNI with channel 1, so no
            // service lookup by UUID takes place; TransferLocalRef gives the JNI local reference
            // to the managed wrapper.
            Func<BluetoothDevice, BluetoothSocket> Method3Create = d =>
            {
                var method = JNIEnv.GetMethodID(d.Class.Handle,
                    "createRfcommSocket",
                    "(I)Landroid/bluetooth/BluetoothSocket;");

                var result = JNIEnv.CallObjectMethod(d.Handle,
                    method,
                    new JValue(1));

                return Java.Lang.Object.GetObject<BluetoothSocket>(result, JniHandleOwnership.TransferLocalRef);
            };

            // Same as method 3, but it uses the insecure variant on channel 1.
            Func<BluetoothDevice, BluetoothSocket> Method4Create = d =>
            {
                var method = JNIEnv.GetMethodID(d.Class.Handle,
                    "createInsecureRfcommSocket",
                    "(I)Landroid/bluetooth/BluetoothSocket;");

                var result = JNIEnv.CallObjectMethod(d.Handle,
                    method,
                    new JValue(1));

                return Java.Lang.Object.GetObject<BluetoothSocket>(result, JniHandleOwnership.TransferLocalRef);
            };

            // Returns the socket with true only if creation and ConnectAsync finish within
            // BluetoothConnectionTimeout seconds; any exception from creation, connecting or the
            // timeout wrapper is logged, the partly made socket is closed and (null, false) is
            // returned.
            async Task<(BluetoothSocket, bool)> TryConnect(int method, Func<BluetoothDevice, BluetoothSocket> factory)
            {
                BluetoothSocket s = null;
                await debugWriteString($"[BTConnectionStart, Method={method}]\r\n");

                try
                {
                    s = factory(bt_device);

                    var connectTask = s.ConnectAsync();
                    var timeoutSeconds = (long)SharedSettings.Current.BluetoothConnectionTimeout;
                    await connectTask.TimeoutAfter(TimeSpan.FromSeconds(timeoutSeconds));

                    await debugWriteString($"[BTConnectionEstablished, Method={method}]\r\n");
                    return (s, true);
                }
                catch (Exception ex)
                {
                    await debugWriteString($"[BTConnectionError, Method={method}]\r\n{ex.Message}\r\n");
                    SafeClose(s);
                    return (null, false);
                }
            }

            bool connected = false;
            BluetoothSocket connectedSocket = null;

            // Values 1 to 4 force a single method; any other value tries methods 1, 3 and 4 in
            // that order and stops at the first success, so method 2 is never part of this
            // fallback. For example, with a value of 0 and method 1 failing, method 3 is tried
            // next.
            var method = SharedSettings.Current.AndroidBluetoothConnectionMethod;
            if (method == 1)
            {
                (connectedSocket, connected) = await TryConnect(1, Method1Create);
            }
            else if (method == 2)
            {
                (connectedSocket, connected) = await TryConnect(2, Method2Create);
            }
            else if (method == 3)
            {
                (connectedSocket, connected) = await TryConnect(3, Method3Create);
            }
            else if (method == 4)
            {
                (connectedSocket, connected) = await TryConnect(4, Method4Create);
            }
            else
            {
                // default: Try several options, one by one.
                (connectedSocket, connected) = await TryConnect(1, Method1Create); // CreateRfcommSocketToServiceRecord
                if (!connected)
                {
                    (connectedSocket, connected) = await TryConnect(3, Method3Create); // Reflection createRfcommSocket
                }
                if (!connected)
                {
                    (connectedSocket, connected) = await TryConnect(4, Method4Create); // Reflection createInsecureRfcommSocket
                }
            }

            if (!connected || connectedSocket == null)
            {
                // Bond state is checked only to add a diagnostic line; it does not change the
                // result.
                if (bt_device.BondState != Bond.Bonded)
                    await debugWriteString("_socket_connected == false & Device not bonded!\r\n");

                this.Connected = false;
                this.bt_socket = null;
                return false;
            }

            try
            {
                // Additional checks, to ensure that the streams aren't null
                if (!connectedSocket.IsConnected)
                {
                    await debugWriteString("[BT] Socket not connected after ConnectAsync\r\n");
                    SafeClose(connectedSocket);
                    this.Connected = false;
                    this.bt_socket = null;
                    return false;
                }

                // store socket before getting streams
                this.bt_socket = connectedSocket;

                // Prefers the socket's OutputStream for writing and falls back to InputStream only
                // if it alone reports CanWrite; if neither does, outStream stays null and later
                // writes are dropped even though Connected becomes true.
                if (this.bt_socket.OutputStream.CanWrite)
                {
                    this.outStream = this.bt_socket.OutputStream;
                }
                else if (this.bt_socket.InputStream.CanWrite)
                {
                    this.outStream = this.bt_socket.InputStream;
                }
                else
                {
                    this.outStream = null;
                }

                // The chosen input is wrapped in a BufferedInputStream, which gives ReadBytesAsync
                // its Available() check; if neither stream can read, inStream is null and reads
                // always return empty.
                if (this.bt_socket.InputStream.CanRead)
                {
                    inStream = new BufferedInputStream(this.bt_socket.InputStream);
                }
                else if (this.bt_socket.OutputStream.CanRead)
                {
                    inStream = new BufferedInputStream(this.bt_socket.OutputStream);
                }
                else
                {
                    inStream = null;
                }

                // Set last, so readers and writers that check Connected find the stream fields
                // already assigned.
                Connected = true;

                await debugWriteString("got streams from client\r\n");
                return true;
            }
            catch (Exception ex)
            {
                // Any failure while getting the streams closes the socket and resets every field,
                // leaving the object as if never connected.
                await debugWriteString($"[BT] Stream setup failed: {ex}\r\n");
                try { SafeClose(connectedSocket); } catch { }
                this.outStream = null;
                this.inStream = null;
                this.bt_socket = null;
                this.Connected = false;
                return false;
            }
        }

        /// <summary>
        /// Connected is cleared first so new reads and writes stop. Interlocked.Exchange takes each
        /// field and nulls it in one step, so a second call gets nulls and does nothing. Input,
        /// output and socket are then closed in that order, each in its own try so one failure does
        /// not skip the rest.
        /// </summary>
        public void Disconect()
        {
            Connected = false;

            // detach references first (atomic-ish)
            var localIn = Interlocked.Exchange(ref this.inStream, null);
            var localOut = Interlocked.Exchange(ref this.outStream, null);
            var localSock = Interlocked.Exchange(ref this.bt_socket, null);

            // stop pending reads/writes first
            try
            {
                localIn?.Close();
                localIn?.Dispose();
            }
            catch { }

            // try flush and close
            try { localOut?.Flush(); } catch { }
            // The output is flushed and then closed; a failed flush still lets the close run.
            try
            {
                localOut?.Close();
                localOut?.Dispose();
            }
            catch { }

            // finally close the socket
            try
            {
                if (localSock != null)
                {
                    localSock.Close();
                    localSock.Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// Does the same teardown with plain field swaps instead of Interlocked, and with no flush
        /// and no Dispose calls.
        /// </summary>
        public void DisconectV1()
        {
            try
            {
                Connected = false;
                var tempInStream = inStream;
                inStream = null;
                tempInStream?.Close();
            }
            catch (Exception) { }

            try
            {
                var tempOutStream = outStream;
                outStream = null;
                tempOutStream?.Close();
            }
            catch (Exception) { }

            try
            {
                bt_socket?.Close();
            }
            catch (Exception) { }
            bt_socket = null;
        }

        /// <summary>
        /// Encodes debug text as ASCII; characters outside ASCII become '?'.
        /// </summary>
        internal static byte[] jd(string s)
        {
            return System.Text.Encoding.ASCII.GetBytes(s);
        }
    }
}
