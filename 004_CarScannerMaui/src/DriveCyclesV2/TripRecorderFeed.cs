using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;
using CarScannerMaui.Terminal;

namespace CarScannerMaui.DriveCyclesV2;

/// <summary>
/// Feeds the trip recorder from the car while the reader is connected: once a second it queues the
/// OBD2 speed (01 0D), fuel rate (01 5E) and air flow (01 10) requests through the reader's request
/// API and hands each speed reading, with the latest fuel rate (from the air flow when the car has
/// no fuel-rate PID), to DriveCycleRecorderV2.RecordSample. Started once at app start; the live
/// sensor loop takes this over when it reads the same PIDs. The fuel rate is multiplied by the fuel
/// correction factor, and the loop follows the fuel calibration the settings page starts.
/// </summary>
public static class TripRecorderFeed
{
    private static int _started;
    private static double? _fuelRate_lph, _mafFuelRate_lph;
    private static long _pendingSince; // 0: nothing queued
    private static bool _calibrating;

    /// <summary>A reading of any of the three PIDs (the live data recorder listens too).</summary>
    public static event Action<string, double>? ValueRead;

    public static void Start()
    {
        if (Interlocked.Exchange(ref _started, 1) == 1)
            return;
        _ = Task.Run(async () =>
        {
            while (true)
            {
                await Task.Delay(1000).ConfigureAwait(false);
                var reader = OBDDataReader.Instance;
                if (!reader.IsRunning || (_pendingSince != 0 && Environment.TickCount64 - _pendingSince < 5000)
                    || reader.CurrentStatus is not (OBDDataReaderStatus.Connected or OBDDataReaderStatus.Working or OBDDataReaderStatus.DataUpdateComplete))
                    continue;
                FollowFuelCalibration();
                _pendingSince = Environment.TickCount64;
                OBDService.Instance.AddRequests([Request("010D"), Request("015E"), Request("0110")]);
            }
        });
    }

    private static OBDRequest Request(string cmd)
    {
        // The app's own (statically generated) requests: the terminal does not echo them.
        var request = new OBDRequest(cmd) { MAX_TRY_COUNT = 1, IsStaticallyGenerated = true };
        request.ResponseDecoded += (r, data, ok, _) => { if (ok) OnReply(r.RequestCMD, data); };
        request.ResponseReceived += (r, _) => { if (r.RequestCMD == "0110") _pendingSince = 0; };
        return request;
    }

    /// <summary>One decoded reply (41 pid A [B]) turned into the recorder's input.</summary>
    internal static void OnReply(string cmd, byte[] data)
    {
        if (data.Length < 3 || data[0] != 0x41)
            return;
        switch (data[1])
        {
            case 0x0D:
                ValueRead?.Invoke("Speed", data[2]);
                DriveCycleRecorderV2.Instance.RecordSample(DateTime.UtcNow, data[2], (_fuelRate_lph ?? _mafFuelRate_lph) * SharedSettings.FuelCorrectionFactor, null);
                break;
            case 0x5E when data.Length >= 4:
                _fuelRate_lph = (data[2] * 256 + data[3]) / 20.0;
                ValueRead?.Invoke("FuelRate", _fuelRate_lph.Value);
                break;
            case 0x10 when data.Length >= 4:
                var maf = (data[2] * 256 + data[3]) / 100.0;
                _mafFuelRate_lph = OBD2.PIDS.PID_InstantFuelRate.FromAirMass(maf, diesel: false);
                ValueRead?.Invoke("MAF", maf);
                break;
        }
    }

    /// <summary>
    /// The fuel calibration (TerminalBackground's flags): at its start the trip log's distance and fuel
    /// totals are stored as the start values Finish subtracts; Cancel or Finish ends it and clears the flags.
    /// </summary>
    internal static void FollowFuelCalibration()
    {
        if (TerminalBackground.cancelFuelCalibrationProcess || TerminalBackground.finishFuelCalibrationProcess)
            TerminalBackground.doFuelCalibration = TerminalBackground.cancelFuelCalibrationProcess = TerminalBackground.finishFuelCalibrationProcess = _calibrating = false;
        else if (TerminalBackground.doFuelCalibration && !_calibrating)
        {
            var trip = DriveCycleRecorderV2.Instance.CurrentDriveCycle;
            SharedSettings.FuelCalibrationOdometerStart = trip.DistanceTotal_km;
            SharedSettings.FuelCalibrationTotalFuelAtStart = trip.FuelUsed_L;
            _calibrating = true;
        }
    }
}
