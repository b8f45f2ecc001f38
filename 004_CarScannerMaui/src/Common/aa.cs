/*
 * Holds Bluetooth LE device checks. r3 asks the selector view model for the chosen device and
 * reports whether a name came back. m opens a connection to a device ID, sends two reset commands,
 * reads a code pair from the hardware and disconnects. The online-validation region also declares
 * a three-way result enum and an empty async method l. Every method is marked NoInlining so each
 * stays a separate method at run time.
 */
using CarScannerMaui.Garage;
using CarScannerMaui.OBD2;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace CarScannerMaui.Common
{
	[BabelProtect]
	static class aa
	{
		// in theory, we should never get touched but you can never know....
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void c()
		{
			// Calls the three error handlers in turn, passing four empty strings to the details
			// call.
			BabelFishError.Connect();
			BabelFishError.DeviceLock();
			BabelFishError.DeviceDetails(["", "", "",""]);
		}

		#region online validation

		private enum OnlineResult
		{
			Valid,
			NotValid,
			ConnectionFail
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static async void l()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static async Task<(bool, string, string, string)> r3(ViewModels.BTLEDeviceSelectorViewModel BTLE)
		{
			(var device_name, var device_id) = await BTLE.GetSelectedDevice();
			// An empty name means nothing was selected, so the device ID is not passed on.
			if(device_name == "")
				return (false, "", "", "");
			return (true, device_name, device_id, "");
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static async Task<(string, string)> m(string device_guid)
		{
			BTLEConnection myconnection = new BTLEConnection();
			// A failed connect returns two empty strings, the same shape as a read result, so
			// callers can test for empty values.
			if (!await myconnection.Connect(device_guid))
				return ("", "");
			Debug.WriteLine("Connected");

			// Both reset commands are written before the read, the adapter reset first and the ATZ
			// reset second.
			myconnection.Write(OBDcomms.AdapterReset());
			Debug.WriteLine("Done reset");
			myconnection.Write(OBDcomms.AtzReset());
			Debug.WriteLine("Done full reset");
			var SNCode = await BabelFishHardware.Read(myconnection);
			await myconnection.Disconnect();
			return SNCode;
		}
#endregion
	}
}
