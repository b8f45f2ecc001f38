using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.OBD2;

/// <summary>The reader's hooks for the profile sensors test: each handed-on reply, each processed request, each decoded sensor.</summary>
public partial class OBDDataReader
{
    /// <summary>Raised with the reply text of every request the reader sent.</summary>
    public event ResponseReceivedDelegate? ReplyHandedOn;

    /// <summary>Called after each processed request (the test counts its progress with it).</summary>
    public Action? StatusUpdateAction { get; set; }

    /// <summary>A sensor got a new value from the car.</summary>
    public event EventHandler<PID> ECUDataUpdatedEvent
    {
        add => PID.PID_Updated += value;
        remove => PID.PID_Updated -= value;
    }

    private void RaiseStatusUpdate()
    {
        try
        {
            StatusUpdateAction?.Invoke();
        }
        catch (OperationCanceledException)
        {
            // The test was cancelled: it stops on its own side.
        }
    }
}

/// <summary>The scanner's reader and the custom sensors found supported by the profile test.</summary>
public sealed partial class OBD2Scanner
{
    public OBDDataReader DataReader => OBDDataReader.Instance;

    public static SupportedCustomPIDList SupportedCustomPIDs { get; } = new();

    internal void RaiseResponseReceived(OBDRequest request, string data) => ResponseReceivedEvent?.Invoke(request, data);

    public sealed class SupportedCustomPIDList : List<CustomPID>
    {
        /// <summary>Forgets the sensors of one ECU, or of all when InSelected_ECU is null.</summary>
        public void Clear(string? InSelected_ECU)
        {
            lock (this)
            {
                if (InSelected_ECU == null)
                    base.Clear();
                else
                    RemoveAll(p => p.Header == InSelected_ECU);
            }
        }
    }
}
