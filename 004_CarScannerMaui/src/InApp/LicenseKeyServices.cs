using System.Text.Json;
using CarScannerMaui.Settings;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics;

namespace WaveshareWifiOBD.Calvetec
{
    /// <summary>The status colours of the adapter and activation pages.</summary>
    public static class CalvetecProtocol
    {
        public static readonly Color signalRED = Color.FromArgb("#D32F2F");
        public static readonly Color signalYELLOW = Color.FromArgb("#F9A825");
        public static readonly Color signalGREEN = Color.FromArgb("#388E3C");
    }
}

namespace CarScannerMaui.Common
{
    /// <summary>What the activation page leaves for the pages opened after it.</summary>
    public static class InfoForNavigation
    {
        public static bool CheckWarrantyAfterActivationAsync { get; set; }
        public static bool LaunchActivationKeyWizardFirstMode { get; set; }
        public static bool CheckWarrantyLaunchMyAppWithScanner { get; set; }
    }
}

namespace CarScannerMaui.InApp
{
    /// <summary>The licence server's answer to a scanner-key request, as the activation page reads it.</summary>
    public sealed partial class RuKeyV2Result
    {
        public const string OK_Activated = "activated";
        public const string OK_ActivatedPendingTransfer = "activated_pending_transfer";
        public const string OK_AlreadyActivatedYou = "already_activated_you";
        public const string OK_OnTransferPendingAccept = "transfer_pending_accept";
        public const string OK_TransferMailSent = "transfer_mail_sent";

        public RuKeyV2Result() { }

        public RuKeyV2Result(bool ok, string status, string email)
        {
            Status = ok ? "ok" : "error";
            ActivationMode = status;
            Email = email;
        }

        public string? Email { get; init; }

        /// <summary>The session token a successful verification hands out for the confirm and transfer steps.</summary>
        public string? Token { get; init; }
    }

    /// <summary>
    /// The scanner-key licence service (v2): verify a key, confirm it on this device, request its
    /// transfer. Each step is a POST to the licence server (SharedSettings.RuKeyV2LicenseUrl); the
    /// answer's status is one of RuKeyV2Result's OK_* values on success, otherwise the server's
    /// error code with its message.
    /// </summary>
    public sealed class RuKeyV2Service
    {
        public static RuKeyV2Service Instance { get; } = new();

        private static readonly JsonSerializerOptions json = new() { PropertyNameCaseInsensitive = true };

        public string LastKeyString { get => SharedSettings.Instance.RuKeyV2LastKey; private set => SharedSettings.Instance.RuKeyV2LastKey = value; }

        public bool HasSavedToken() => !string.IsNullOrEmpty(SharedSettings.Instance.RuKeyV2Token);

        public async Task<(string status, string email, string message)> TryVerifyKeyAsync(string key, string dealerUid, string dealerPassword)
        {
            var (status, result) = await PostAsync("verify", new { key = key ?? "", dealerUid, dealerPassword, device = DeviceId() });
            if (result.IsSuccess && !string.IsNullOrEmpty(result.Token))
            {
                LastKeyString = key ?? "";
                SharedSettings.Instance.RuKeyV2Token = result.Token;
                SharedSettings.Instance.Save();
            }
            return (status, result.Email ?? result.MaskedEmail ?? "", result.Message ?? status);
        }

        public async Task<(string status, string email, string message)> TryConfirmKeyAsync(string dealerUid, string dealerPassword)
        {
            var (status, result) = await PostAsync("confirm", new { token = SharedSettings.Instance.RuKeyV2Token, dealerUid, dealerPassword, device = DeviceId() });
            return (status, result.Email ?? result.MaskedEmail ?? "", result.Message ?? status);
        }

        public async Task<(string status, string email, string message)> TryRequestTransferAsync(string dealerUid, string dealerPassword)
        {
            var (status, result) = await PostAsync("transfer", new { token = SharedSettings.Instance.RuKeyV2Token, dealerUid, dealerPassword, device = DeviceId() });
            return (status, result.Email ?? result.MaskedEmail ?? "", result.Message ?? status);
        }

        /// <summary>
        /// The status is the answer's activation mode when the server says "ok"; an unreachable
        /// server gives "transport", an unreadable answer "protocol", a refusal the server's error
        /// (or "error").
        /// </summary>
        private static async Task<(string status, RuKeyV2Result result)> PostAsync(string step, object body)
        {
            var reply = await CarScannerMaui.Common.HttpDownloader.Post(
                string.Format(SharedSettings.Instance.RuKeyV2LicenseUrl, step), JsonSerializer.Serialize(body), 15);
            if (reply == null)
                return ("transport", new RuKeyV2Result { Status = "error", Error = "transport", Message = "The licence server can't be reached." });
            RuKeyV2Result? result;
            try
            {
                result = JsonSerializer.Deserialize<RuKeyV2Result>(reply, json);
            }
            catch (JsonException)
            {
                result = null;
            }
            if (result == null)
                return ("protocol", new RuKeyV2Result { Status = "error", Error = "protocol", Message = "The licence server's answer can't be read." });
            if (result.IsSuccess && !string.IsNullOrEmpty(result.ActivationMode))
                return (result.ActivationMode, result);
            return (string.IsNullOrWhiteSpace(result.Error) ? "error" : result.Error, result);
        }

        private static string DeviceId() => Microsoft.Maui.Devices.DeviceInfo.Current.Name;
    }

    /// <summary>
    /// The first-generation activation key check: the key goes to the licence server
    /// (SharedSettings.ActivationKeyLicenseUrl), which answers whether it is valid.
    /// </summary>
    public sealed class SubscriptionController
    {
        public static SubscriptionController Instance { get; } = new();

        private static readonly JsonSerializerOptions json = new() { PropertyNameCaseInsensitive = true };

        /// <summary>Answers (true, the server's message) only when the server accepts the key within timeoutMs (whole seconds, at least one).</summary>
        public async Task<(bool ok, string message)> TryActivateKeyAsync(string key, int timeoutMs)
        {
            var reply = await CarScannerMaui.Common.HttpDownloader.Post(SharedSettings.Instance.ActivationKeyLicenseUrl,
                JsonSerializer.Serialize(new { key, device = Microsoft.Maui.Devices.DeviceInfo.Current.Name }), Math.Max(1, timeoutMs / 1000));
            if (reply == null)
                return (false, "");
            try
            {
                var answer = JsonSerializer.Deserialize<ActivationAnswer>(reply, json);
                return (answer?.Success == true, answer?.Message ?? "");
            }
            catch (JsonException)
            {
                return (false, "");
            }
        }

        private sealed class ActivationAnswer
        {
            public bool Success { get; set; }
            public string? Message { get; set; }
        }
    }

    /// <summary>Sends a record of a dealer activation (device, key, dealer) to the backup service (SharedSettings.ActivationBackupUrl).</summary>
    public sealed class BackupSenderRUDealer
    {
        /// <summary>Without force, a key already sent from this device is not sent again.</summary>
        public async Task<bool> SendActivationBackupAsync(string deviceName, string key, string prefix, string dealerUid, string dealerPassword, bool force)
        {
            if (!force && SharedSettings.Instance.ActivationBackupSentKey == key)
                return true;
            var reply = await CarScannerMaui.Common.HttpDownloader.Post(SharedSettings.Instance.ActivationBackupUrl,
                JsonSerializer.Serialize(new { device = deviceName, record = prefix + key, dealerUid, dealerPassword }), 15);
            if (reply == null)
                return false;
            SharedSettings.Instance.ActivationBackupSentKey = key;
            SharedSettings.Instance.Save();
            return true;
        }
    }
}

namespace CarScannerMaui.Pages
{
    public partial class WelcomePage_RusActivation
    {
        /// <summary>Runs a page update on the UI thread.</summary>
        private static Task UI(Action update) => MainThread.InvokeOnMainThreadAsync(update);
    }
}

// Namespaces the licence helpers import whose types join with their own areas' files.
namespace CarScannerMaui.Garage
{
}

namespace CarScannerMaui.Views.Custom
{
}
