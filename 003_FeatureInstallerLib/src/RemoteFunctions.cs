using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using FeatureInstallerLib.DTOs;
using RemoteCloudContracts;

namespace FeatureInstallerLib
{
    /// <summary>
    /// Calls to the cloud services.
    /// </summary>
    public static class RemoteFunctions
    {
        /// <summary>
        /// The local address that reaches the internet, or null to let the OS choose.
        /// </summary>
        public static IPAddress? SrcAddress { get; set; }

        public static string ValidateFeatureCodeUrl { get; set; }

        /// <summary>
        /// Asks the validation service whether the code is valid (for the car with this VIN, when given). A transport or server error gives
        /// a failed result with the error as its message.
        /// </summary>
        public static async Task<ValidateCodeResult> ValidateFeatureCodeAsync(string code, string appId, string? vin = null)
        {
            var source = SrcAddress;
            using var handler = new SocketsHttpHandler();
            if (source != null)
            {
                handler.ConnectCallback = async (context, token) =>
                {
                    var socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                    try
                    {
                        socket.Bind(new IPEndPoint(source, 0));
                        await socket.ConnectAsync(context.DnsEndPoint, token);
                        return new NetworkStream(socket, true);
                    }
                    catch
                    {
                        socket.Dispose();
                        throw;
                    }
                };
            }
            using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(20) };
            try
            {
                using var response = await client.PostAsJsonAsync(ValidateFeatureCodeUrl, new ValidateCodeRequest { Code = code, AppId = appId, Vin = vin });
                if (!response.IsSuccessStatusCode)
                    return new ValidateCodeResult { Success = false, Message = $"{(int)response.StatusCode} {response.ReasonPhrase}" };
                return await response.Content.ReadFromJsonAsync<ValidateCodeResult>()
                    ?? new ValidateCodeResult { Success = false, Message = "empty answer" };
            }
            catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or System.Text.Json.JsonException)
            {
                return new ValidateCodeResult { Success = false, Message = ex.Message };
            }
        }
    }
}
