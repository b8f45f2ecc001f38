namespace CarScannerMaui.DriveCyclesV2;

/// <summary>
/// The recorder's input for the live loop: one timestamped reading of speed, fuel rate and power,
/// turned into the distance, fuel and energy steps the Record*Step methods sum. Reading times are
/// UTC (as TimeSpans of DateTime ticks), so a trip's start and finish are its first and last
/// reading.
/// </summary>
internal partial class DriveCycleRecorderV2
{
    private TimeSpan? _lastSampleTs;

    /// <summary>
    /// One live reading. Each rate counts over the time since the previous reading (none across an
    /// idle gap); a value the car does not report is null. A fuel rate of 0 is no fuel step, so
    /// moving without fuel counts as recuperation time, as AccumulateTimeByLastDistanceState classes it.
    /// </summary>
    public void RecordSample(DateTime timeUtc, double? speed_kmh, double? fuelRate_lph, double? power_kW)
    {
        var timeStamp = TimeSpan.FromTicks(timeUtc.ToUniversalTime().Ticks);
        lock (_sync)
        {
            var hours = 0.0;
            if (_lastSampleTs is { } last && timeStamp > last
                && (_inactivitySplitThreshold.Ticks <= 0 || timeStamp - last < _inactivitySplitThreshold))
                hours = (timeStamp - last).TotalHours;
            _lastSampleTs = timeStamp;

            if (speed_kmh is { } speed)
            {
                RecordDistanceStep(speed * hours, timeStamp);
                CurrentDriveCycle.SpeedMax_kmh = Math.Max(CurrentDriveCycle.SpeedMax_kmh, speed);
            }
            if (fuelRate_lph is { } fuelRate && fuelRate > 0)
                RecordFuelStep(fuelRate * hours, timeStamp);
            if (power_kW is { } power && power != 0)
            {
                RecordEnergyStep(power * hours, timeStamp);
                CurrentDriveCycle.PowerMax_kW = Math.Max(CurrentDriveCycle.PowerMax_kW, power);
                CurrentDriveCycle.PowerMin_kW = Math.Min(CurrentDriveCycle.PowerMin_kW, power);
            }
        }
    }

    /// <summary>Start (first reading, with the current car), finish and the time totals of the current trip.</summary>
    private void StampTrip(TimeSpan timeStamp)
    {
        var trip = CurrentDriveCycle;
        if (trip.DateTimeStartedUtc == 0)
        {
            trip.DateTimeStartedUtc = timeStamp.Ticks;
            trip.CarId = Profile.CurrentProfile?.Car?.Id ?? 0;
        }
        trip.DateTimeFinishedUtc = Math.Max(trip.DateTimeFinishedUtc, timeStamp.Ticks);
        trip.TotalTimeTicks = trip.DateTimeFinishedUtc - trip.DateTimeStartedUtc;
        trip.DrivingTimeTicks = (trip.TimeStampEngineRunning + trip.TimeStampEnergyRecuperate).Ticks;
        trip.TimeStandingTicks = (trip.TimeStampSpeedStopped + trip.TimeStampSpeedGrinding).Ticks;
    }
}
