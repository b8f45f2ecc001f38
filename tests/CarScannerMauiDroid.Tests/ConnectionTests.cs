using System.Text;
using CarScannerMaui.Droid.Bluetooth;
using CarScannerMaui.Droid.TCP;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;

namespace CarScannerMauiDroid.Tests;

/// <summary>The adapter links of the Android head, each against a loopback peer that answers as an ELM327.</summary>
[Collection("ELM327 address")]
public class ConnectionTests
{
    private static async Task<string> ExchangeAsync(IAdapterConnection connection, string command, int prompts = 1)
    {
        await connection.WriteBytesAsync(Encoding.ASCII.GetBytes(command));
        if (connection.NeedFlush)
            await connection.FlushAsync();
        var answer = new StringBuilder();
        var deadline = DateTime.UtcNow.AddSeconds(5);
        while (answer.ToString().Count(c => c == '>') < prompts && DateTime.UtcNow < deadline)
        {
            var bytes = await connection.ReadBytesAsync();
            if (bytes.Length == 0)
                await Task.Delay(10);
            answer.Append(Encoding.ASCII.GetString(bytes));
        }
        return answer.ToString();
    }

    [Fact]
    public async Task Tcp_links_connect_to_the_adapter_address_and_exchange_bytes()
    {
        DroidEnvironment.Ensure();
        foreach (var connection in new IAdapterConnection[] { new TCPConnection(), new TCPConnectionV2() })
        {
            using var adapter = new LoopbackAdapter();
            // The first link is given the address; the second finds it in the connection settings.
            var address = $"127.0.0.1:{adapter.Port}";
            if (connection is TCPConnectionV2)
            {
                SharedSettings.Current.WifiIP = "127.0.0.1";
                SharedSettings.Current.WifiPort = adapter.Port.ToString();
                address = "";
            }
            Assert.True(await connection.ConnectAsync(address, null!));
            Assert.True(connection.Connected);
            // Nothing has arrived yet: a read returns at once, empty.
            Assert.Empty(await connection.ReadBytesAsync());

            Assert.Equal("OK\r\r>", await ExchangeAsync(connection, "ATZ\r"));
            Assert.Equal("ATZ\r", adapter.Received);

            connection.Disconect();
            Assert.False(connection.Connected);
        }
        // A port nobody listens on fails the connect.
        using var closed = new LoopbackAdapter();
        var port = closed.Port;
        closed.Dispose();
        Assert.False(await new TCPConnection().ConnectAsync($"127.0.0.1:{port}", null!));
    }

    [Fact]
    public async Task Bluetooth_link_opens_the_paired_adapter_socket_and_sends_in_17_byte_chunks()
    {
        DroidEnvironment.Ensure();
        using var adapter = new LoopbackAdapter();
        Environment.SetEnvironmentVariable("ELM327_ADDRESS", $"127.0.0.1:{adapter.Port}");
        var paired = AndroidBluetooth2Manager.GetAdapter().BondedDevices.Single();

        var connection = new BluetoothConnectionV3();
        Assert.True(await connection.ConnectAsync(paired.Address, null!));
        Assert.True(connection.Connected);

        var command = "ATSH7E0\rATCRA7E8\rATST64\r";
        var answer = await ExchangeAsync(connection, command, prompts: 3);
        // Three commands, three prompts; the 24 bytes went out whole, in order.
        Assert.Equal(3, answer.Count(c => c == '>'));
        var deadline = DateTime.UtcNow.AddSeconds(5);
        while (adapter.Received.Length < command.Length && DateTime.UtcNow < deadline)
            await Task.Delay(10);
        Assert.Equal(command, adapter.Received);

        connection.Disconect();
        Assert.False(connection.Connected);
        // An unknown device address has no serial port to connect to.
        Assert.False(await new BluetoothConnectionV3().ConnectAsync("00:11:22:33:44:55", null!));
    }
}
