namespace CarScannerMaui.DTC;

/// <summary>
/// The DTC status byte (ISO 14229-1 bits; the OBD modes and KWP2000 statuses are mapped onto
/// them) and the grouping of codes by it, as the result lists show them.
/// </summary>
public static class DTCStatusHelper
{
    public const int TestFailed = 0x01;
    public const int TestFailedThisOperationCycle = 0x02;
    public const int PendingDTC = 0x04;
    public const int ConfirmedDTC = 0x08;
    public const int TestNotCompletedSinceLastClear = 0x10;
    public const int TestFailedSinceLastClear = 0x20;
    public const int TestNotCompletedThisOperationCycle = 0x40;
    public const int WarningIndicatorRequested = 0x80;

    private static readonly (int Bit, string Short, string Text)[] Bits =
    [
        (TestFailed, "TF", "Test failed"),
        (TestFailedThisOperationCycle, "TFTOC", "Failed this cycle"),
        (PendingDTC, "PDTC", "Pending"),
        (ConfirmedDTC, "CDTC", "Confirmed"),
        (TestNotCompletedSinceLastClear, "TNCSLC", "Not completed since clear"),
        (TestFailedSinceLastClear, "TFSLC", "Failed since clear"),
        (TestNotCompletedThisOperationCycle, "TNCTOC", "Not completed this cycle"),
        (WarningIndicatorRequested, "WIR", "Warning lamp on"),
    ];

    /// <summary>The groups a result list shows, in order.</summary>
    public enum DTCGroup
    {
        /// <summary>The warning lamp is requested for the code.</summary>
        MIL,
        /// <summary>Confirmed and failing now.</summary>
        Confirmed,
        /// <summary>Failed in this or the last cycle, not confirmed yet.</summary>
        Pending,
        /// <summary>Confirmed (stored), not failing now.</summary>
        History,
        /// <summary>Permanent (mode 0A): clearing does not remove it.</summary>
        Permanent,
        /// <summary>Status without any failure bit.</summary>
        Other,
    }

    public static IEnumerable<string> StatusNames(int status) => Bits.Where(b => (status & b.Bit) != 0).Select(b => b.Text);

    public static IEnumerable<string> StatusShortNames(int status) => Bits.Where(b => (status & b.Bit) != 0).Select(b => b.Short);

    /// <summary>KWP2000 status: bits 5-6 the storage state (01 pending, 10 confirmed, 11 confirmed and present), bit 7 the lamp.</summary>
    public static int FromKWPStatus(byte kwp)
    {
        int status = ((kwp >> 5) & 3) switch
        {
            1 => PendingDTC,
            2 => ConfirmedDTC,
            3 => ConfirmedDTC | TestFailed,
            _ => 0,
        };
        return status | ((kwp & 0x80) != 0 ? WarningIndicatorRequested : 0);
    }

    public static DTCGroup GroupOf(DTCItemV2 dtc)
    {
        int s = dtc.MilCodeStatus;
        if (dtc.PreventReset)
            return DTCGroup.Permanent;
        if ((s & WarningIndicatorRequested) != 0)
            return DTCGroup.MIL;
        if ((s & ConfirmedDTC) != 0)
            return (s & TestFailed) != 0 ? DTCGroup.Confirmed : DTCGroup.History;
        if ((s & (PendingDTC | TestFailedThisOperationCycle | TestFailed)) != 0)
            return DTCGroup.Pending;
        return DTCGroup.Other;
    }

    /// <summary>The codes grouped by status, groups in DTCGroup order, empty groups left out.</summary>
    public static List<IGrouping<DTCGroup, DTCItemV2>> Group(IEnumerable<DTCItemV2> dtcs) =>
        dtcs.GroupBy(GroupOf).OrderBy(g => g.Key).ToList();

    public static string GroupTitle(DTCGroup group) => group switch
    {
        DTCGroup.MIL => "Warning lamp on",
        DTCGroup.Confirmed => "Active",
        DTCGroup.Pending => "Pending",
        DTCGroup.History => "Stored",
        DTCGroup.Permanent => "Permanent",
        _ => "Other",
    };
}
