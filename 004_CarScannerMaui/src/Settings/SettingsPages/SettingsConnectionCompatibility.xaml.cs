/*
 * Compatibility settings page that listens to menu settings live property changes from each
 * navigation to it until it disappears.
 */
namespace CarScannerMaui.Settings.SettingsPages;

using CarScannerMaui.Settings.SettingsProperties;
using Plugin.BLE.Abstractions.Contracts;

public partial class SettingsConnectionCompatibility : ContentPage
    {
    public SettingsConnectionCompatibility ()
        {
        InitializeComponent ();
        }

    protected override void OnNavigatedTo ( NavigatedToEventArgs args )
        {
        base.OnNavigatedTo (
            args: args
            );

        EventHandler<MenuSettingsLiveProperty.EventData> tempEventHandler = new ( MenuSettingsLiveProperty_PropertyChanged );
        SharedSettings.SettingsLiveData.MenuSettingsLiveProperty.PropertyChanged += tempEventHandler;

        // The captured delegate is removed on Disappearing, so the subscription lasts only while
        // the page is shown.
        this.Disappearing += ( sender, e ) => SharedSettings.SettingsLiveData.MenuSettingsLiveProperty.PropertyChanged -= tempEventHandler;
        }
    }
