using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FeatureInstaller.Resources.Localization;
using FeatureInstallerLib;
using Microsoft.Extensions.Logging;
namespace FeatureInstaller.ViewModels;
public partial class AppViewModel : ObservableObject
{
    public AppViewModel(ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<AppViewModel>()!;
        StatusMessage = string.Empty;
        var assembly = Assembly.GetExecutingAssembly();
        AppTitle = Microsoft.Maui.ApplicationModel.AppInfo.Current.Name;
        AppVersion = $"App version: {assembly.GetName().Version}";
    }
    private readonly ILogger<AppViewModel> _logger;

    /// <summary>
    /// A flag indicating whether the page is busy. This flag is used to disable most of the page's widgets.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(IsNotBusy))]
    [ObservableProperty]
    public partial bool IsBusy { get; set; }

    /// <summary>
    /// The inverse of <see cref="IsBusy"/>. This flag is a companion to IsBusy.
    /// </summary>
    public bool IsNotBusy => !IsBusy;

    /// <summary>
    /// The status message displayed to the user.
    /// </summary>
    [ObservableProperty]
    public partial string StatusMessage { get; set; }

    /// <summary>
    /// The app title.
    /// </summary>
    public string AppTitle { get; set; }

    /// <summary>
    /// The app version.
    /// </summary>
    public string AppVersion { get; set; }

    /// <summary>
    /// If true, the identify button is enabled.
    /// </summary>
    [ObservableProperty]
    public partial bool IsIdentifyEnabled { get; set; }

    /// <summary>
    /// If true, the option button is enabled.
    /// </summary>
    [ObservableProperty]
    public partial bool IsOptionEnabled { get; set; }

    /// <summary>
    /// If true, the start button is enabled.
    /// </summary>
    [ObservableProperty]
    public partial bool IsStartEnabled { get; set; }

    /// <summary>
    /// The wait time in milliseconds.
    /// </summary>
    private const int WaitTime = 2000;

    /// <summary>
    /// The list of vehicles found.
    /// </summary>
    public ObservableCollection<GatewayInfo> VehicleList { get; } = [];

    [RelayCommand]
    async Task CopyVin(string vin)
    {
        await Clipboard.Default.SetTextAsync(vin);
        await Toast.Make(AppResources.res0053, textSize: 14).Show();
    }

    [RelayCommand]
    void CarSelected(GatewayInfo gw)
    {
    }

    [RelayCommand]
    async Task FindVehicles()
    {
        await FindVehiclesImpl(false);
    }

    internal async Task FindVehiclesImpl(bool firstTime)
    {
        // Returns at once while a scan is running, so repeated taps do not start overlapping
        // discoveries.
        if (IsBusy)
        {
            return;
        }

        if (firstTime)
        {
            // The source address is looked up off the UI thread and only on the first scan.
            // RemoteClient, RemoteFunctions and the tunnel always share the same value.
            await Task.Run(() =>
            {
                var srcAddress = NetworkUtils.GetOnlineInterfaceAddress();
                RemoteClient.SrcAddress = srcAddress;
                RemoteFunctions.SrcAddress = srcAddress;
                NetworkProxy.WanAddress = srcAddress;
                _logger.LogInformation("SrcAddress: {address}", RemoteClient.SrcAddress);
            });
        }

        // wait for the UI to update
        Thread.Sleep(1);
        try
        {
            // The finally block clears this flag even when discovery throws, so the page's widgets
            // are enabled again.
            IsBusy = true;
            StatusMessage = AppResources.res0033;
            VehicleList.Clear();

            _logger.LogInformation("StartFindVehicles");
            var discovery = new ZgwDiscovery(_logger);
            // Discovery waits WaitTime, which is 2000 ms.
            var vehicles = await discovery.DiscoverAsync(
                WaitTime, null);
            _logger.LogInformation("EndFindVehicles: found {count} vehicles", vehicles.Count);

            // we have to do this work on the UI thread
            if (MainThread.IsMainThread)
            {
                UpdateVehicleList(vehicles);
            }
            else
            {
                // The list is bound to the UI and must change on the main thread. The posted
                // update may run after the finally block, so UpdateVehicleList clears IsBusy as
                // well.
                MainThread.BeginInvokeOnMainThread(() => { UpdateVehicleList(vehicles); });
            }

            _logger.LogInformation("FindVehicles done");
        }
        catch (Exception ex)
        {
            // Errors are only logged. StatusMessage keeps the "searching" text set above.
            _logger.LogError(ex, "FindVehicles error");
        }
        finally
        {
            IsBusy = false;
        }
    }

    private void UpdateVehicleList(IEnumerable<GatewayInfo> vehicles)
    {
        _logger.LogInformation("starting on ui thread");
        // sort the vin list
        foreach (var v in vehicles.OrderBy(v => v.Vin))
        {
            VehicleList.Add(v);
        }

        // The message depends on the count: 0 uses res0030, 1 uses res0031, and more uses res0032
        // with the count filled in, e.g. 3.
        if (VehicleList.Count > 0)
        {
            if (VehicleList.Count > 1)
            {
                StatusMessage = string.Format(AppResources.res0032, VehicleList.Count);
            }
            else
            {
                StatusMessage = AppResources.res0031;
            }
        }
        else
        {
            StatusMessage = AppResources.res0030;
        }

        IsBusy = false;
        _logger.LogInformation("ending on ui thread");
    }

}
