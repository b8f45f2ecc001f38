/*
 * Routes Android Bluetooth broadcasts to the AndroidBluetooth2Manager it was given. Found devices
 * and device name changes become DeviceDiscovered calls, while discovery-finished and adapter
 * state-change broadcasts go to their own manager methods. The receiver keeps no state besides
 * that manager reference.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using System;

namespace CarScannerMaui.Droid.Bluetooth
{
    public class Bluetooth2BroadcastReceiver : BroadcastReceiver
    {
        private AndroidBluetooth2Manager _manager;

        public Bluetooth2BroadcastReceiver(AndroidBluetooth2Manager manager)
        {
            _manager = manager;
        }

        public override void OnReceive(Context context, Android.Content.Intent intent)
        {
            var action = intent.Action;

            if (action == Android.Bluetooth.BluetoothDevice.ActionFound)
            {
                var device = (Android.Bluetooth.BluetoothDevice)intent.GetParcelableExtra(Android.Bluetooth.BluetoothDevice.ExtraDevice);
                // No name is read for a found device, so null is passed as the name.
                _manager.DeviceDiscovered(device, null);
            }
            else if (action == Android.Bluetooth.BluetoothAdapter.ActionDiscoveryFinished)
            {
                _manager.DiscoveryFinished();
            }
            else if (action == Android.Bluetooth.BluetoothAdapter.ActionStateChanged)
            {
                _manager.BluetoothStateChanged();
            }
            else if (action == Android.Bluetooth.BluetoothDevice.ActionNameChanged)
            {
                var device = (Android.Bluetooth.BluetoothDevice)intent.GetParcelableExtra(Android.Bluetooth.BluetoothDevice.ExtraDevice);
                string? name = null;
                try
                {
                    // Any exception from reading the name this way is swallowed, and a null or
                    // empty result falls through to the string-extra read below.
                    name = (string)(object)intent.GetParcelableExtra(Android.Bluetooth.BluetoothDevice.ExtraName);
                }
                catch { }
                
                if (string.IsNullOrEmpty(name))
                {
                    name = intent.GetStringExtra(Android.Bluetooth.BluetoothDevice.ExtraName);
                }
                    
                // A name-change broadcast with no readable name is dropped, so the manager never
                // hears about it.
                if (!string.IsNullOrEmpty(name))
                {
                    _manager.DeviceDiscovered(device, name);
                }
            }
        }
    }
}
