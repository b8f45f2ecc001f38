/*
 * Accumulates live readings (distance steps, fuel steps and energy steps) into one current drive
 * cycle held by a process-wide recorder, and persists it after each step. Every Record*Step call
 * runs under the same lock and follows the same order: split off the previous cycle after a long
 * idle gap, attribute the time since the last reading to a driving state, add the new quantity,
 * refresh prices, stamp the activity time, then save. The fields below record when each kind of
 * reading last arrived and whether fuel or energy came in since the last distance step.
 * AccumulateTimeByLastDistanceState reads these fields, and Reset clears them together with the
 * cycle.
 */
using CarScannerMaui.Models;

namespace CarScannerMaui.DriveCyclesV2;

internal partial class DriveCycleRecorderV2
{
    /// <summary>
    /// Backing field for Instance, filled on the first read of Instance.
    /// </summary>
    private static DriveCycleRecorderV2? _instance;

    /// <summary>
    /// Guards CurrentDriveCycle and every change-detection field. The record methods call
    /// SaveCurrentSync and Reset while already holding it; a C# lock is re-entrant on the same
    /// thread, so that nesting does not block.
    /// </summary>
    private readonly object _sync = new();
    private readonly SemaphoreSlim _gate = new(1, 1);

    public static DriveCycleRecorderV2 Instance
    {
        // Created on first access and then reused, so every caller feeds the same current cycle.
        get => _instance ??= new DriveCycleRecorderV2();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set => _instance = value;
    }

    /// <summary>
    /// Reset replaces this object, so a reference taken earlier keeps pointing at the finished
    /// cycle rather than the new one.
    /// </summary>
    public DriveCycleV2 CurrentDriveCycle
    {
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set;
    } = new();

    // ---- StepV2: runtime change-detection state ----
    private static TimeSpan _inactivitySplitThreshold = TimeSpan.FromSeconds(31.0);
    /// <summary>
    /// Reading time of the last distance, fuel and energy step, taken from the timeStamp arguments.
    /// Each is null until its first step after Reset.
    /// </summary>
    private TimeSpan? _lastDistanceTs;
    private TimeSpan? _lastFuelTs;
    private TimeSpan? _lastEnergyTs;
    /// <summary>
    /// Reading time of the last step of any kind; it marks the start of the interval that the next
    /// step closes.
    /// </summary>
    private TimeSpan? _lastAnyTs;
    /// <summary>
    /// Size of the latest distance step in millimetres. A positive value means the vehicle moved in
    /// the interval being classified.
    /// </summary>
    private long  _lastDistanceStepMm;
    /// <summary>
    /// Set by fuel and energy steps and cleared by the next distance step. Together with the
    /// distance flag they pick the time bucket.
    /// </summary>
    private bool  _fuelSinceLastDistance;
    private bool  _energySinceLastDistance;
    /// <summary>
    /// Wall-clock time of the last step, so a gap can be detected even when the reading times do
    /// not show one.
    /// </summary>
    private DateTimeOffset? _lastAnyUtc;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RecordPrice()
    {
        RecorderPriceManager.Instance.UpdatePrice(CurrentDriveCycle);
    }

    /// <summary>
    /// Record one distance step, the caller computes the step distance (km) from speed and elapsed time.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecordDistanceStep(double distanceStep_km, TimeSpan timeStamp)
    {
        lock (_sync)
        {
            // Runs first, so a long gap ends the old cycle before this reading's data is added.
            // After that Reset the timestamps are null, and this reading starts the new cycle.
            MaybeSplitBeforeWrite(timeStamp);

            _lastDistanceTs = timeStamp;

            // _lastDistanceTs was just set to timeStamp, so this is the gap since the previous
            // reading of any kind, or 0 when there was none. A negative gap is clamped to 0.
            var stepTicks = _lastDistanceTs is { } curr && _lastAnyTs is { } last
                ? (curr - last).Ticks
                : 0L;
            if (stepTicks < 0) stepTicks = 0;

            // Runs after _lastDistanceTs is updated but before _lastAnyTs, so the interval it
            // books starts at the previous activity.
            AccumulateTimeByLastDistanceState(timeStamp);
            // Cleared only after the interval just ended was classed by them.
            _fuelSinceLastDistance    = false;
            _energySinceLastDistance  = false;

            // Converts km to mm: 0.0125 km becomes 12,500 mm. The cast drops fractions of a
            // millimetre, and a negative step lowers the total.
            var stepMm = (long)(distanceStep_km * 1_000_000.0);
            _lastDistanceStepMm = stepMm;
            CurrentDriveCycle.DistanceTotal_mm += stepMm;

            // Uses wall-clock time since the last step, separately from reading times.
            // SaveCurrentSync then saves the cycle, or deletes its stored row if the cycle holds
            // no data.
            var splitBeforeWrite = _inactivitySplitThreshold.Ticks > 0
                && _lastAnyUtc is { } lastUtc
                && (DateTimeOffset.UtcNow - lastUtc).Ticks >= _inactivitySplitThreshold.Ticks;
            if (splitBeforeWrite)
                SaveCurrentSync();

            RecordPrice();

            // When the reading-time gap reached the threshold, the save at the end of this step is
            // skipped.
            var inactivitySplit = _inactivitySplitThreshold.Ticks > 0 && stepTicks >= _inactivitySplitThreshold.Ticks;
            _lastAnyTs  = timeStamp;
            _lastAnyUtc = DateTimeOffset.UtcNow;
            // SaveCurrentSync keeps a cycle only if TimeStampActiveLast is positive, so it is
            // refreshed on every step.
            CurrentDriveCycle.TimeStampActiveLast = timeStamp;
            StampTrip(timeStamp);

            if (!inactivitySplit)
                SaveDriveCycleSync(CurrentDriveCycle);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecordFuelStep(double fuelUsed_l, TimeSpan timeStamp)
    {
        lock (_sync)
        {
            MaybeSplitBeforeWrite(timeStamp);
            _lastFuelTs = timeStamp;

            AccumulateTimeByLastDistanceState(timeStamp);

            CurrentDriveCycle.FuelUsed_l += fuelUsed_l;
            CurrentDriveCycle.FuelCost   += AppFunc.FuelCost(fuelUsed_l);

            // Splits when fuel readings keep arriving a full threshold or more after the last
            // distance step.
            var splitBeforeWrite = _inactivitySplitThreshold.Ticks > 0
                && _lastDistanceTs is { } lastDist
                && _lastFuelTs is { } lastFuel
                && (lastFuel - lastDist).Ticks >= _inactivitySplitThreshold.Ticks;
            if (splitBeforeWrite)
                SaveCurrentSync();

            RecordPrice();
            _fuelSinceLastDistance = true;

            var inactivitySplit = _inactivitySplitThreshold.Ticks > 0 && _lastAnyTs is { } lastAny
                && (timeStamp - lastAny).Ticks >= _inactivitySplitThreshold.Ticks;
            _lastAnyTs  = timeStamp;
            _lastAnyUtc = DateTimeOffset.UtcNow;
            CurrentDriveCycle.TimeStampActiveLast = timeStamp;
            StampTrip(timeStamp);

            if (!inactivitySplit)
                SaveDriveCycleSync(CurrentDriveCycle);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecordEnergyStep(double energyStep_kW, TimeSpan timeStamp)
    {
        lock (_sync)
        {
            MaybeSplitBeforeWrite(timeStamp);
            _lastEnergyTs = timeStamp;

            AccumulateTimeByLastDistanceState(timeStamp);

            // A negative step counts as recuperated energy by its absolute value, a positive one
            // as used energy, and a step of exactly zero changes neither. The signed value is
            // passed to EnergyCost in both branches.
            if (energyStep_kW < 0.0)
            {
                CurrentDriveCycle.EnergyRecup_kWh += -energyStep_kW;
                CurrentDriveCycle.EnergyCost      += AppFunc.EnergyCost(energyStep_kW);
            }
            else if (energyStep_kW > 0.0)
            {
                CurrentDriveCycle.EnergyUsed_kWh += energyStep_kW;
                CurrentDriveCycle.EnergyCost     += AppFunc.EnergyCost(energyStep_kW);
            }

            var splitBeforeWrite = _inactivitySplitThreshold.Ticks > 0
                && _lastDistanceTs is { } lastDist
                && _lastEnergyTs is { } lastEnergy
                && (lastEnergy - lastDist).Ticks >= _inactivitySplitThreshold.Ticks;
            if (splitBeforeWrite)
                SaveCurrentSync();

            RecordPrice();
            _energySinceLastDistance = true;

            var inactivitySplit = _inactivitySplitThreshold.Ticks > 0 && _lastAnyTs is { } lastAny
                && (timeStamp - lastAny).Ticks >= _inactivitySplitThreshold.Ticks;
            _lastAnyTs  = timeStamp;
            _lastAnyUtc = DateTimeOffset.UtcNow;
            CurrentDriveCycle.TimeStampActiveLast = timeStamp;
            StampTrip(timeStamp);

            if (!inactivitySplit)
                SaveDriveCycleSync(CurrentDriveCycle);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AccumulateTimeByLastDistanceState(TimeSpan currentTs)
    {
        // Nothing is booked until both a distance reading and an earlier reading of any kind
        // exist.
        if (_lastDistanceTs is not { } lastTs || _lastAnyTs is not { } lastAny) return;

        // dtTicks is the last distance time minus the last activity time, clamped at zero. It only
        // chooses between stopped time and low-speed time below; the booked amount is always
        // currentTs minus lastAny.
        var dtTicks = lastTs - lastAny;
        if (dtTicks.Ticks < 0) dtTicks = TimeSpan.Zero;

        bool distanceSinceLast = _lastDistanceStepMm > 0;

        // Movement with fuel or energy counts as engine running, and movement with neither counts
        // as recuperation. No movement and no fuel or energy counts as stopped or low speed. No
        // movement but fuel or energy matches no case, so nothing is booked.
        switch (distanceSinceLast, _fuelSinceLastDistance, _energySinceLastDistance)
        {
            case (true, true, true):
            case (true, false, true):
            case (true, true, false):
                CurrentDriveCycle.TimeStampEngineRunning  += currentTs - lastAny;
                break;

            case (true, false, false):
                CurrentDriveCycle.TimeStampEnergyRecuperate += currentTs - lastAny;
                break;

            // A last distance reading at time zero adds no standing time.
            case (false, false, false)
                when (lastTs - TimeSpan.Zero).Ticks != 0:
            {
                TimeSpan zeroTimeTs = TimeSpan.Zero;
                // 15,000,000,000 ticks is 1500 s. A dt from 0 up to that limit books the interval
                // as stopped time, and a longer one as low-speed time, so exactly one of the two
                // receives it.
                TimeSpan lowSpeedTs = new(1_500_000_0000);

                CurrentDriveCycle.TimeStampSpeedStopped += dtTicks >= zeroTimeTs && dtTicks <= lowSpeedTs
                    ? currentTs - lastAny
                    : zeroTimeTs;
                CurrentDriveCycle.TimeStampSpeedGrinding += dtTicks > lowSpeedTs
                    ? currentTs - lastAny
                    : zeroTimeTs;
                break;
            }
        }
    }

    /// <summary>
    /// Single write path to the database (StepV2).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SaveDriveCycleSync(DriveCycleV2 dc)
    {
        // The returned value is discarded, so nothing here waits on the save or checks its result.
        _ = DriveCycleManagerV2.Instance.SaveDriveCycle(dc, storeParent: true, checkFilter: true);
    }

    /// <summary>
    /// Idle gap length that triggers a split inside the Record*Step methods (StepV2).
    /// </summary>
    public static TimeSpan InactivitySplitThreshold
    {
        // Write-only. A zero or negative value turns every split check off, because each check
        // tests Ticks > 0 first.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set => _inactivitySplitThreshold = value;
    }

    /// <summary>Save the current cycle if it holds data, otherwise delete its stored row (StepV2).</summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SaveCurrentSync()
    {
        lock (_sync)
        {
            // A cycle is kept only when it has some distance, energy or fuel and has seen at least
            // one step. Otherwise, a cycle that already has a stored id has its row deleted, and
            // an empty cycle that was never stored is left alone.
            if ((CurrentDriveCycle.DistanceTotal_mm     > 0  ||
                 CurrentDriveCycle.EnergyUsed_kWh        > 0  ||
                 CurrentDriveCycle.EnergyRecup_kWh       > 0  ||
                 CurrentDriveCycle.FuelUsed_l            > 0) &&
                    CurrentDriveCycle.TimeStampActiveLast > TimeSpan.Zero)
            {
                SaveDriveCycleSync(CurrentDriveCycle);
            }
            else if (CurrentDriveCycle.DriveCycleId > 0)
            {
                // The delete is started but not awaited.
                _ = DriveCycleRepository.Instance.DeleteTripsAsync(new[] { CurrentDriveCycle.DriveCycleId });
            }
        }
    }

    /// <summary>Reset all state after a trip completes.</summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Reset()
    {
        // Clearing happens under the lock, so no record method sees a new cycle with old
        // timestamps.
        lock (_sync)
        {
            CurrentDriveCycle       = new DriveCycleV2();
            _lastDistanceTs         = null;
            _lastFuelTs             = null;
            _lastEnergyTs           = null;
            _lastAnyTs              = null;
            _lastDistanceStepMm     = 0;
            _fuelSinceLastDistance  = false;
            _energySinceLastDistance= false;
            _lastAnyUtc             = null;
        }
    }

    /// <summary>
    /// If the idle gap since last activity (wall clock, or reading times) meets the threshold, flush
    /// the current cycle and start a new one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void MaybeSplitBeforeWrite(TimeSpan currentTs)
    {
        // A threshold of zero or less disables splitting. Without a previous step there is nothing
        // to split.
        if (_inactivitySplitThreshold.Ticks <= 0) return;
        if (_lastAnyUtc is not { } lastUtc) return;
        var gapTicks = (DateTimeOffset.UtcNow - lastUtc).Ticks;
        // The gap is the larger of the wall-clock gap and the reading-time gap. Example with the
        // 31 s default: last reading at 100 s, this one at 140 s, 2 s of wall clock gives a gap of
        // 40 s, which is at least 31 s. The cycle is then saved (or its empty row deleted) and a
        // fresh one started.
        if (_lastAnyTs is { } lastAny && (currentTs - lastAny).Ticks > gapTicks)
            gapTicks = (currentTs - lastAny).Ticks;
        if (gapTicks >= _inactivitySplitThreshold.Ticks)
        {
            SaveCurrentSync();
            Reset();
        }
    }
}
