/*
 * Collects telemetry readings as AbrpTelemetryPoint values, converting each to the unit its role
 * requires, and uploads them in batches through AbrpTelemetryClient. Add appends under the _sync
 * lock. It then either flushes at once when 100 points have gathered, or starts a 2-second delay
 * that ends in a flush. A flush swaps the list for a fresh one under the lock and sends the old
 * list outside it; on failure it puts the batch back ahead of newer points, keeping the oldest 75
 * when more than 100 remain. _uploadInProgress allows one send at a time, and each finished send
 * restarts the delay so that points which arrived meanwhile follow.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.ABRP;

public sealed class AbrpTelemetryBuffer : IDisposable
{
    readonly object _sync = new();
    /// <summary>
    /// Preallocated size of every new list, so a batch of up to MaxPoints grows without
    /// reallocating.
    /// </summary>
    const int InitialCapacity = 512;
    /// <summary>
    /// Count at which Add flushes immediately instead of waiting; also the size above which a
    /// restored list is trimmed after a failed send.
    /// </summary>
    const int MaxPoints = 100;
    /// <summary>
    /// Points kept after trimming; the list is oldest-first, so the newest points are the ones
    /// dropped.
    /// </summary>
    const int TrimToPoints = 75;
    static readonly TimeSpan UploadDelay = TimeSpan.FromSeconds(2);

    readonly AbrpTelemetryClient _client;
    /// <summary>
    /// Swapped for a new list when a flush takes a batch, never cleared, so the send owns the old
    /// list while Add keeps filling the new one.
    /// </summary>
    List<AbrpTelemetryPoint> _points;
    /// <summary>
    /// Source of the token shared by every pending delay task, so cancelling it ends all of them;
    /// null when no delay is pending or after a flush has taken the batch.
    /// </summary>
    CancellationTokenSource _uploadDelayCts;
    /// <summary>
    /// True from the moment a flush takes a batch until its send and any restore finish; read and
    /// written only under _sync.
    /// </summary>
    bool _uploadInProgress;
    bool _disposed;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AbrpTelemetryBuffer()
    {
        // The client reads the endpoint URL and API key in its constructor, so both are fixed for
        // this buffer's lifetime.
        _client = new AbrpTelemetryClient();
        _points = new List<AbrpTelemetryPoint>(InitialCapacity);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Add(AbrpTelemetryPoint point)
    {
        lock (_sync)
        {
            // Any Add after Dispose, including calls through the AddValueWithUnitsConversion and
            // AddLocationData helpers, throws ObjectDisposedException.
            ThrowIfDisposed();
            _points.Add(point);

            if (_points.Count >= MaxPoints)
            {
                // Called while _sync is held. The async flush runs synchronously on this thread up
                // to its first incomplete await, so its own lock re-enters (Monitor is re-entrant)
                // and the batch is taken before Add returns. The returned task is not awaited.
                _ = FlushNowLocked();
                return;
            }

            // Below the limit, the upload waits for the delay instead.
            StartUploadTimerIfNeededLocked();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void StartUploadTimerIfNeededLocked()
    {
        // No delay is started during a send; the flush starts one when it finishes.
        if (_uploadInProgress)
        {
            return;
        }

        // A cancelled source is replaced and an uncancelled one is reused, so every delay started
        // since the last flush shares one token.
        if (_uploadDelayCts == null || _uploadDelayCts.IsCancellationRequested)
        {
            _uploadDelayCts = new CancellationTokenSource();
        }

        // Each call starts another delay task. With points added 0.5 s apart, several run at once:
        // the first to finish flushes, and later ones send whatever arrived since, or return early
        // when the list is empty or a send is running.
        _ = DelayAndFlushAsync(_uploadDelayCts.Token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    async Task DelayAndFlushAsync(CancellationToken cancellationToken)
    {
        try
        {
            // Cancelling the token (FlushNowLocked or Dispose) raises OperationCanceledException
            // here, which the catch below absorbs.
            await Task.Delay(UploadDelay, cancellationToken).ConfigureAwait(false);
            await FlushNowAsync(cancellationToken).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            // A newer batch scheduled an upload, or the app disposed the buffer.
        }
    }

    public int Count
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            lock (_sync)
            {
                return _points.Count;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        lock (_sync)
        {
            // Repeated calls return here, so the client is disposed only once.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            // Cancelling before disposing stops every pending delay task.
            _uploadDelayCts?.Cancel();
            _uploadDelayCts?.Dispose();
            _uploadDelayCts = null;
            _points.Clear();
        }

        // Disposed outside the lock; a send already running on this client is not waited for.
        _client.Dispose();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ThrowIfDisposed()
    {
        if (_disposed)
        {
            throw new ObjectDisposedException(nameof(AbrpTelemetryBuffer));
        }
    }

    #region Add values functions
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddValueWithUnitsConversion(double val, UnitsHelper.Units input_units, ABRPRoles role)
    {
        // Picks the unit each role is stored in, then the private overload converts to it; for
        // example, a Speed given in another unit becomes km/h.
        switch (role)
        {
            case ABRPRoles.CellTemp:
            case ABRPRoles.AuxTemp:
                {
                    AddValueWithUnitsConversion(val, input_units, UnitsHelper.Units.degC, role);
                }
                break;
            case ABRPRoles.StateOfCharge:
            case ABRPRoles.StateOfHealth:
                {
                    AddValueWithUnitsConversion(val, input_units, UnitsHelper.Units.percent, role);
                }
                break;
            case ABRPRoles.Power:
                {
                    AddValueWithUnitsConversion(val, input_units, UnitsHelper.Units.kW, role);
                }
                break;
            case ABRPRoles.Voltage:
                {
                    AddValueWithUnitsConversion(val, input_units, UnitsHelper.Units.V, role);
                }
                break;
            case ABRPRoles.Current:
                {
                    AddValueWithUnitsConversion(val, input_units, UnitsHelper.Units.A, role);
                }
                break;
            case ABRPRoles.Height:
                {
                    AddValueWithUnitsConversion(val, input_units, UnitsHelper.Units.meters, role);
                }
                break;
            case ABRPRoles.Speed:
                {
                    AddValueWithUnitsConversion(val, input_units, UnitsHelper.Units.kmh, role);
                }
                break;
            case ABRPRoles.IsCharging:
                {
                    // Stored as Int 1 for any positive value and 0 otherwise, with no conversion:
                    // 0.5 becomes 1, and -2 becomes 0.
                    AbrpTelemetryPoint point = new(Environment.TickCount64, role, AbrpTelemetryValueKind.Int, 0, val > 0 ? 1 : 0, 0, 0);
                    Add(point);
                }
                break;
            // Roles not listed here, including Soh, Odometer, Location and Heading, are dropped
            // without error.
            default:
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddLocationData(double? lat, double? lon, double? height, double? course)
    {
        // A location point is added only when both coordinates are present; one coordinate alone
        // is ignored.
        if (lat.HasValue && lon.HasValue)
        {
            AbrpTelemetryPoint point = new(Environment.TickCount64, ABRPRoles.Location, AbrpTelemetryValueKind.StringDouble, 0, 0, lat.Value, lon.Value);
            Add(point);
        }

        if (height.HasValue)
        {
            // Height arrives in meters, and meters is also the target unit for Height.
            AddValueWithUnitsConversion(height.Value, UnitsHelper.Units.meters, ABRPRoles.Height);
        }

        if (course.HasValue)
        {
            // The cast truncates toward zero, so a course of 359.7 is stored as 359.
            AbrpTelemetryPoint point = new(Environment.TickCount64, ABRPRoles.Heading, AbrpTelemetryValueKind.Int, 0, (int)course.Value, 0, 0);
            Add(point);
        }
    }

    #endregion

    #region Main logic

    async Task FlushNowAsync(CancellationToken cancellationToken)
    {
        List<AbrpTelemetryPoint> points;

        lock (_sync)
        {
            // Nothing to do when disposed, already sending, or empty; the delay task that called
            // this simply ends.
            if (_disposed || _uploadInProgress || _points.Count == 0)
            {
                return;
            }

            // The delay has fired, so the source is only disposed, not cancelled. Other delay
            // tasks holding its token keep running and reach the check above later.
            _uploadDelayCts?.Dispose();
            _uploadDelayCts = null;
            _uploadInProgress = true;
            // The whole list goes to the send and a fresh one takes its place, so Add can continue
            // while the request is in flight.
            points = _points;
            _points = new List<AbrpTelemetryPoint>(InitialCapacity);
        }

        AbrpTelemetrySendResult result;
        try
        {
            // Runs outside the lock; the client may append a zero Speed point to this list before
            // sending.
            result = await _client.SendAsync(GlobalSinks.InputABRPToken, points, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception ex) when (ex is HttpRequestException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
        {
            // HTTP errors and client timeouts (a TaskCanceledException while this token is not
            // cancelled) land here. Because default leaves Success false, the batch is restored
            // below.
            result = default;
        }
        
        if (!result.Success)
        {
            lock (_sync)
            {
                // If no newer points arrived, the failed batch simply becomes the list again.
                if (!_disposed && _points.Count == 0)
                {
                    _points = points;
                }
                else
                {
                    // Otherwise the batch goes in front, keeping oldest-first order.
                    _points.InsertRange(0, points);
                }
                
                // Trim if too large
                if (_points.Count > MaxPoints)
                {
                    // Keeps the first 75. For example, a failed 100-point batch plus 30 new points
                    // is 130, so RemoveRange(75, 55) drops the 55 newest.
                    _points.RemoveRange(TrimToPoints, _points.Count - TrimToPoints);
                    // Also shrinks the backing array to 75 slots; the list grows again on later
                    // Adds.
                    _points.Capacity = TrimToPoints;
                }
            }
        }
        
        lock (_sync)
        {
            // Cleared after success too, then a new delay starts; if the list is empty, that later
            // flush returns at its first check.
            _uploadInProgress = false;
            StartUploadTimerIfNeededLocked();
        }
    }

    /// <summary>
    /// Same flow as FlushNowAsync, but entered from Add when the 100-point limit is reached; the
    /// differences are noted below.
    /// </summary>
    async Task FlushNowLocked()
    {
        List<AbrpTelemetryPoint> points;
        // With no token, the only cancellation the send can see is the client's own timeout.
        CancellationToken cancellationToken = CancellationToken.None;

        lock (_sync)
        {
            if (_disposed || _uploadInProgress || _points.Count == 0)
            {
                return;
            }

            // Cancels the pending delay tasks first, so they end instead of flushing later.
            _uploadDelayCts?.Cancel();
            _uploadDelayCts?.Dispose();
            _uploadDelayCts = null;
            _uploadInProgress = true;
            points = _points;
            _points = new List<AbrpTelemetryPoint>(InitialCapacity);
        }

        AbrpTelemetrySendResult result;
        try
        {
            result = await _client.SendAsync(GlobalSinks.InputABRPToken, points, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
        {
            // Here every TaskCanceledException is a timeout, so both it and HTTP errors count as a
            // failed send.
            result = default;
        }
        
        if (!result.Success)
        {
            lock (_sync)
            {
                if (!_disposed && _points.Count == 0)
                {
                    _points = points;
                }
                else
                {
                    _points.InsertRange(0, points);
                }
                
                // Trim if too large
                if (_points.Count > MaxPoints)
                {
                    _points.RemoveRange(TrimToPoints, _points.Count - TrimToPoints);
                    _points.Capacity = TrimToPoints;
                }
            }
        }
        
        lock (_sync)
        {
            _uploadInProgress = false;
            StartUploadTimerIfNeededLocked();
        }
    }

    #endregion

    #region Basic calcs

    [MethodImpl(MethodImplOptions.NoInlining)]
    void AddValueWithUnitsConversion(double val, UnitsHelper.Units input_units, UnitsHelper.Units target_units, ABRPRoles role)
    {
        // Converts before the role check, so an unlisted role is converted and then dropped.
        double valueInRequiredUnits = UnitsHelper.Convert(val, input_units, target_units);
        switch (role)
        { 
            case ABRPRoles.CellTemp:
            case ABRPRoles.AuxTemp:
            case ABRPRoles.StateOfCharge:
            case ABRPRoles.StateOfHealth:
            case ABRPRoles.Power:
            case ABRPRoles.Current:
            case ABRPRoles.Soh:
            case ABRPRoles.Odometer:
            case ABRPRoles.Speed:
            case ABRPRoles.Height:
            case ABRPRoles.Voltage:
                { 
                    // Only DoubleValue is set; the int and coordinate fields stay zero.
                    AbrpTelemetryPoint point = new(Environment.TickCount64, role, AbrpTelemetryValueKind.Double, valueInRequiredUnits, 0, 0, 0);
                    Add(point);
                } 
                break;
            default: break;
        }
    }

    #endregion
}
