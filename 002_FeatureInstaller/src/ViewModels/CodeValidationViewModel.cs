/*
 * Holds the state of a screen that checks a feature code against a remote service. The FeatureCode
 * setter upper-cases input and clears the valid flag and message. ValidateCodeCommand then sends
 * the code, AppId and Vin through RemoteFunctions, stores the result and shows a localized
 * message. Validation and BuyCodeCommand share IsBusy so that only one of them runs at a time, and
 * ClearFeatureCode resets all of this state.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using FeatureInstaller.Resources.Localization;

using FeatureInstallerLib;

using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Networking;

using Plugin.InAppBilling;

using RemoteCloudContracts;

namespace FeatureInstaller.ViewModels;

public partial class CodeValidationViewModel : ObservableObject
{
    private string _code;

    [ObservableProperty]
    private bool _isFeatureCodeValid;

    [ObservableProperty]
    private string _validationMessage = string.Empty;

    [ObservableProperty]
    private bool _isBusy;

    public string Vin { get; set; } = string.Empty;

    public string FeatureProductId { get; set; } = string.Empty;

    private const string AppId = "YOUR-APP-ID";

    public CodeValidationViewModel(ILoggerFactory loggerFactory)
    {
    }

    /// <summary>
    /// Holds the last service response. It is null until a validation completes and after
    /// ClearFeatureCode, and a successful result blocks further validation until it is cleared.
    /// </summary>
    internal ValidateCodeResult Result
    {
        get;
        private set;
    }

    public void ClearFeatureCode()
    {
        _code = string.Empty;
        Result = null;

        MainThread.InvokeOnMainThreadAsync(() =>
        {
            ValidationMessage = string.Empty;
            IsFeatureCodeValid = false;

            IsBusy = false;
        });
    }

    public string FeatureCode
    {
        get => _code;

        // Any edit discards the previous outcome. A null input stays null because of the
        // null-conditional call.
        set
        {
            ValidationMessage = string.Empty;
            IsFeatureCodeValid = false;

            _code = value?.ToUpperInvariant();
        }
    }

    [RelayCommand(AllowConcurrentExecutions = false)]
    private async Task ValidateCode()
    {
        await ValidateCodeInternal();
    }

    [RelayCommand(AllowConcurrentExecutions = false)]
    private async Task BuyCode()
    {
        if (IsBusy)
        {
            return;
        }

        IsBusy = true;

        // Without internet access the command returns at once and releases IsBusy.
        if (Connectivity.NetworkAccess != NetworkAccess.Internet)
        {
            IsBusy = false;
            return;
        }

        var billing = CrossInAppBilling.Current;
        try
        {
            string[] productIds = ["FeatureCode.Consumable.Product.01"];

            var itunesConnected = await billing.ConnectAsync();
            if (!itunesConnected)
            {
                return;
            }
        }
        catch (InAppBillingPurchaseException)
        {
            return;
        }
        catch (Exception)
        {
            return;
        }
        finally
        {
            // Runs on every exit from the try block, including the early return when the
            // connection fails, so the busy flag is released after the connect attempt.
            await billing.DisconnectAsync();

            IsBusy = false;
        }
    }

    private async Task<bool> ValidateCodeInternal()
    {
        // Codes shorter than 11 characters, such as a 10-character entry, are rejected without a
        // network call and drop any earlier result.
        if (FeatureCode is null || FeatureCode.Length < 11)
        {
            Result = null;
            return false;
        }

        // Skips the call while another operation holds IsBusy or after a code has already been
        // accepted.
        if (IsBusy || Result is { Success: true })
        {
            return false;
        }

        IsBusy = true;

        IsFeatureCodeValid = false;

        try
        {
            // The endpoint is assigned on the shared static before every request.
            RemoteFunctions.ValidateFeatureCodeUrl = AppResources.UrlA;
            Result = await RemoteFunctions.ValidateFeatureCodeAsync(FeatureCode, AppId, Vin);
            IsFeatureCodeValid = Result is { Success: true } == true;
        }
        catch (Exception)
        {
            // Unknown exception.
        }

        // The message and the IsBusy reset are posted to the UI thread, so IsBusy stays true until
        // that callback runs.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (IsFeatureCodeValid)
            {
                ValidationMessage = AppResources.res0029;
            }
            else
            {
                ValidationMessage = AppResources.res0044;
            }

            IsBusy = false;
        });

        // Raises the change notification for FeatureCode, which its setter does not raise itself.
        OnPropertyChanged(nameof(FeatureCode));
        return !string.IsNullOrEmpty(_code);
    }
}
