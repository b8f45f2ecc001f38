/*
 * Keeps the state of one link to an ELM327-style adapter, a concurrent queue of OBD requests, and
 * the loop that works through that queue. StartLoopV3 runs while Running is set. On each pass it
 * reconnects a dropped link, unless the user closed the session, and then calls SendOBDRequestV2;
 * any exception from that call is logged and followed by Disconnect. The queue helpers rebuild the
 * ConcurrentQueue to insert at the front, remove matches or swap in new contents, and keep the
 * entries of old multi-requests when they do. ParseECUHeaders reads ECU headers out of replies to
 * mode 01 or 09 commands and brings the ECUHeaders collection in line with them. Status changes
 * raise StatusChanged and then PropertyChanged.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using CarScannerMaui.ViewModels;
using CarScannerMaui.OBD2.VWTP20;
using CarScannerMaui.Common;
using CarScannerMaui.DataModels.CarInfo;
using ZLinq;

namespace CarScannerMaui.OBD2;

public partial class OBDDataReader : INotifyPropertyChanged
{
    /// <summary>
    /// Tick count in milliseconds of the latest connection. It is set when the reader is built, and
    /// StartLoopV3 sets it again after each successful reconnect.
    /// </summary>
    private long lastTimeConnected = Environment.TickCount64;

    /// <summary>
    /// StartLoopV3 passes RestoreConnection to ConnectAsync when it rebuilds a dropped link.
    /// </summary>
    public enum InitModes
    {
        Default,
        RestoreConnection
    }

    /// <summary>
    /// StartLoopV3 passes Unknown to Disconnect when SendOBDRequestV2 throws.
    /// </summary>
    private enum DisconnectReason
    {
        Unknown,
        UserRequested,
        NoDataReceived,
        ELMStuck
    }

    public enum RemoteDeviceLastAction
    {
        Read,
        Write
    }

    private IVWTPManager _vwTPManager;

    /// <summary>
    /// Resolved from MauiProgram on first use and cached by ??=, so later reads return the same
    /// instance. A null result is looked up again on the next read.
    /// </summary>
    private IVWTPManager vwTPManager => _vwTPManager ??= MauiProgram.Get<IVWTPManager>();

    public OBDDataReader()
    {
        // The fields the loop and the header parsing use are set here, before any start.
        stopwatch = new Stopwatch();
        // Static array that DecodeToCANFrames splits adapter replies on. It is set here so it
        // exists before any decoding runs.
        line_splitter = ['\r', '\n'];
        readBufferQueue = new Queue<string>();
        readSb = new StringBuilder();
        lock_obj = new object();
        _gate = new QueueDrainGate();
    }

    public CarInfoViewModel CarInfoModel { get; private set; }

    internal ELMState ELMStatus { get; private set; }

    public event EventHandler<int> DTCReadingQueueProgress;

    /// <summary>
    /// Volatile, so a thread reading the last action sees the most recent write without taking a
    /// lock.
    /// </summary>
    private volatile OBDDataReader.RemoteDeviceLastAction LastAction;
    private string ELM327_LastSentHeader = null;
    private string[] ELM327_LastSentBeforeCommands = null;
    /// <summary>
    /// Starts as null. ClearPendingAfterCommands sets it to the shared EmptyStringArray, so after a
    /// clear it is empty rather than null.
    /// </summary>
    private string[] ELM327_PendingAfterCommands = null;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetELM327_LastSentHeader(string header)
    {
        ELM327_LastSentHeader = header;
    }

    public bool STCommandsSupported
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set;
    }

    public bool VTCommandsSupported
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set;
    }

    // Counter for commands (incremented commands each RW cycle)
    private long CommandsCounter = 0;

    public enum OBDModes
    {
        Universal,
        Mode06,
        ReadDTC,
        ClearDTC,
        Terminal,
    }

    private enum OBDReadingModes
    {
        Mode01PIDS,
        Mode02PIDs,
        DTC03,
        ResetDTC04,
        DTC07
    }

    /// <summary>
    /// Guards writes to _CurrentMode. The CurrentMode setter takes this lock for every assignment.
    /// </summary>
    private object curModeLock = new Object();
    private OBDDataReader.OBDModes _CurrentMode = OBDDataReader.OBDModes.Universal;

    /// <summary>
    /// Set the mode for Reading from OBD
    /// </summary>
    public OBDDataReader.OBDModes CurrentMode
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            lock (curModeLock)
            {
                _CurrentMode = value;
            }
        }
    }

    protected System.TimeSpan LastReadOrWriteTimeStamp;

    protected event EventHandler QueueCompleted;

    /// <summary>
    /// ResetVars sets this back to 0 each time StartLoopV3 starts.
    /// </summary>
    public int SendDelay = 0;
    /// <summary>
    /// Write-only pass-through to Connection.LongResponsesSafeMode, so Connection must already be
    /// set when this is assigned.
    /// </summary>
    private bool LongResponsesSafeMode
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { Connection.LongResponsesSafeMode = value; }
    }
    /// <summary>
    /// Volatile reference to the request queue. Every helper here reaches it through CommandQueue,
    /// and RemoveFromQueue and InsertRequestInQueue lock on this queue object while they rebuild
    /// it.
    /// </summary>
    protected volatile System.Collections.Concurrent.ConcurrentQueue<OBDRequest> _CommandQueue = new ConcurrentQueue<OBDRequest>();
    protected System.Collections.Concurrent.ConcurrentQueue<OBDRequest> CommandQueue
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => _CommandQueue;
    }
    protected IOBDConnection Connection;

    /// <summary>
    /// Volatile so the loop in StartLoopV3 sees a SetRunning(false) made on another thread. Only
    /// SetRunning writes it.
    /// </summary>
    private volatile bool _Running = false;

    private bool Running
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => _Running;
    }

    /// <summary>
    /// Allow pinging the OBDLink
    /// </summary>
    public bool AllowPing { get; set; } = true;

    /// <summary>
    /// Sets the loop flag and logs it. The string argument appears only in that debug line.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetRunning(bool val, string predstavsa_mraz)
    {
        _Running = val;
        DebugWriteSync("Running is now: " + _Running + ", Request: " + predstavsa_mraz + "\n");
    }

    /// <summary>
    /// If a response to an OBD request is not valid, try again up to this many times
    /// </summary>
    public int NO_DATA_Counter = 0;
    protected volatile bool RWCycleEnded;
    /// <summary>
    /// The reader starts Disconnected, and StartLoopV3 always puts it back to Disconnected in its
    /// finally block.
    /// </summary>
    protected OBDDataReaderStatus _CurrentStatus = OBDDataReaderStatus.Disconnected;

    public event ReaderStatusChangedEvent StatusChanged;

    /// <summary>
    /// Shared zero-length array, so clearing the pending commands creates no new array.
    /// </summary>
    private string[] EmptyStringArray = new string[0];

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ClearPendingAfterCommands()
    {
        ELM327_PendingAfterCommands = EmptyStringArray;
    }

    /// <summary>
    /// ResetVars sets this back to Unknown. ParseECUHeaders takes CAN_11_500 and CAN_29_500 as the
    /// CAN header layout, and Pingrequest_ResponseReceived treats Car100 specially.
    /// </summary>
    public ELMFormat CurrentELMFormat = ELMFormat.Unknown;

    /// <summary>
    /// ResetVars sets this to -1. StartLoopV3 passes the current value to ConnectAsync, so a
    /// reconnect right after a reset asks for protocol -1.
    /// </summary>
    public int CurrentProtocolNumber
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected set;
    }

    public volatile bool DisconnectRequested = false;
    /// <summary>
    /// ResetVars subscribes _ECUHeaders_CollectionChanged to this collection, so ECUSelectorVisible
    /// follows its count.
    /// </summary>
    protected System.Collections.ObjectModel.ObservableCollection<ECUHeader> _ECUHeaders = new ObservableCollection<ECUHeader>();

    public System.Collections.ObjectModel.ObservableCollection<ECUHeader> ECUHeaders
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => _ECUHeaders;
    }

    protected string LastDeviceID;
    protected CarScannerMaui.Settings.ConnectionTypes LastUsedConnectionType;
    public System.TimeSpan LastReadTimeStamp
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set;
    }

    /// <summary>
    /// CheckReplyForBadELM sets this when the adapter echoes a command back unchanged. Both
    /// ParseECUHeaders variants skip parsing while it is true, and ResetVars clears it.
    /// </summary>
    public bool BadELM
    {
        get => _BadELM;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _BadELM = value; }
    }

    private bool DroidWiFiV2Failed = false;
    private int initFailCounterOnAT = 0;
    private bool _BadELM = false;
    /// <summary>
    /// -1 is the value both header parsers set to select all ECUs.
    /// </summary>
    protected int _ECU_ID = -1;

    private volatile CarScannerMaui.Common.QueueDrainGate _gate;
    private System.Collections.Generic.Queue<string> readBufferQueue;
    private string unfinishedReadLine;
    private System.Text.StringBuilder readSb;
    private int loopId;
    private object lock_obj;
    private volatile bool WorkingWithQueue;
    private static System.Text.StringBuilder filterSb;
    public static char[] line_splitter;

    /// <summary>
    /// Removes every queued request the predicate matches and keeps the others in order. It takes a
    /// snapshot, finds the matches, removes one equal entry per match from a list copy, then clears
    /// the queue and refills it. For example, [A,B,C,B] with match B finds [B,B]; the first removal
    /// takes index 1 and the second takes the remaining B, which leaves [A,C].
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void RemoveFromQueue(System.Predicate<OBDRequest> match)
    {
        var _queue = CommandQueue;

        lock (_queue)
        {
            var arr = _queue.ToArray();
            var foundRequests = System.Array.FindAll(arr, match);

            // Returning here skips Clear, so the queue is untouched when nothing matches.
            if (foundRequests == null || foundRequests.Length == 0)
                return;

            // Create a list from the queue to avoid modification during enumeration
            var queueList = _queue.ToList();

            foreach (var request in foundRequests)
            {
                // IndexOf uses Equals, so each match removes the first equal entry still in the
                // list.
                var index = queueList.IndexOf(request);
                if (index != -1)
                {
                    // Remove the request from its current position
                    queueList.RemoveAt(index);
                    Debug.WriteLine(index.ToString() + " Removing: " + request.RequestCMD);
                }
            }

            // Reconstruct the queue with remaining requests
            _queue.Clear();
            foreach (var request in queueList)
            {
                _queue.Enqueue(request);
            }
        }
    }
    /// <summary>
    /// Puts a request at the head of the queue so it is dequeued next. A ConcurrentQueue can't
    /// insert at the front, so the queue is copied, the request is prepended, and the queue is
    /// refilled: [A,B] plus X becomes [X,A,B].
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void InsertRequestInQueue(OBDRequest request)
    {
        var _queue = CommandQueue;

        lock (_queue)
        {
            // Create a new list from the queue to avoid modification during enumeration
            var queueList = _queue.ToList();

            // Insert the new request at the front of the list
            queueList.Insert(0, request);

            // Reconstruct the queue with the inserted request
            _queue.Clear();
            foreach (var req in queueList)
            {
                _queue.Enqueue(req);
            }
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DebugWriteSync(byte[] data)
    {
        // Goes through DebugWithStopWatch, so byte data is logged with a timing prefix and escaped
        // CR/LF. The string overload writes its text raw.
        DebugWithStopWatch(System.Text.Encoding.UTF8.GetString(data));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DebugWriteSync(string data)
    {
        Debug.Write(data);
    }
    public int SelectedECU
    {
        get => _ECU_ID;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set => _ECU_ID = value;
    }
    /// <summary>
    /// Defaults to 200 ms until ReadDelay is assigned.
    /// </summary>
    protected System.TimeSpan _ReadDelay = System.TimeSpan.FromMilliseconds(200);

    public System.TimeSpan ReadDelay
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _ReadDelay = value; }
    }

    /// <summary>
    /// Notify property changed if some field changed
    /// </summary>
    /// <param name="PropertyName"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void NotifyPropertyChanged(String PropertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
    }

    /// <summary>
    /// Use this event to check if any of the properties has been changed.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The setter raises StatusChanged with the new and old values before PropertyChanged. Both
    /// fire on every assignment, even when the value does not change, and they run on the thread
    /// that set the status.
    /// </summary>
    public OBDDataReaderStatus CurrentStatus
    {
        get => _CurrentStatus;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected set
        {
            var oldStatus = _CurrentStatus;
            _CurrentStatus = value;

            OnStatusChanged(value, oldStatus);

            NotifyPropertyChanged("CurrentStatus");
        }
    }
    private bool _ECUSelectorVisible;

    public bool ECUSelectorVisible
    {
        get => _ECUSelectorVisible;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            _ECUSelectorVisible = value;
            NotifyPropertyChanged("ECUSelectorVisible");
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void _ECUHeaders_CollectionChanged(object? sender, 
        System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // The ECU selector is visible exactly when at least one header is known.
        ECUSelectorVisible = ECUHeaders.Count > 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnStatusChanged(OBDDataReaderStatus newStatus, OBDDataReaderStatus oldStatus)
    {
        StatusChanged?.Invoke(this, newStatus, oldStatus);
    }

    public bool IsNissanConsult2Protocol
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // True only for protocol numbers 19 and 90.
            return CurrentProtocolNumber == 19 || CurrentProtocolNumber == 90;
        }
    }

    public System.Diagnostics.Stopwatch stopwatch
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set;
    }

    /// <summary>
    /// ResetVars calls Reset on this, when it is set, at each loop start.
    /// </summary>
    private CarData _CurrentCarData;

    public CarData CurrentCarData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _CurrentCarData = value; }
    }

    /// <summary>
    /// Time of the last successfully received response from the OBD adapter, or last successful ping
    /// </summary>
    public System.TimeSpan LastSuccessfulPing
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set;
    }

    /// <summary>
    /// Puts pid alone at the head of a new queue. Plain old requests are dropped, and each old
    /// multi-request is flattened into its entries unless pid is its Parent. For example, old
    /// [M(e1,e2), S] with new P gives [P, e1, e2].
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ReplaceQueue(OBDRequest pid)
    {
        var old_queue = CommandQueue.ToArray();

        // Drains the live queue item by item. The snapshot taken above still holds the old
        // requests for the re-adding step.
        while (!CommandQueue.IsEmpty)
        {
            CommandQueue.TryDequeue(out var t);
        }

        CommandQueue.Enqueue(pid);

        foreach (var old_pid in old_queue)
        {
            if (old_pid.IsMultiRequest && !pid.Equals(old_pid.Parent))
            {
                foreach (var subPid in ((OBDMultiRequest) old_pid).Entries)
                {
                    CommandQueue.Enqueue(subPid);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the queue with new_queue in order, then appends the entries of each old
    /// multi-request whose Parent is not found in the queue. The search runs over the current
    /// queue, including entries already appended, so it rebuilds a list for each old multi-request.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ReplaceQueue(IEnumerable<OBDRequest> new_queue)
    {
        var old_queue = CommandQueue.ToArray();

        while (!CommandQueue.IsEmpty)
        {
            CommandQueue.TryDequeue(out var t);
        }

        foreach (var pid in new_queue)
        {
            CommandQueue.Enqueue(pid);
        }

        foreach (var old_pid in old_queue)
        {
            if (old_pid.IsMultiRequest)
            {
                var parent = old_pid.Parent;
                var found = CommandQueue.ToList().Find(x => x.Equals(parent));
                if (found == null)
                {
                    foreach (var subPid in ((OBDMultiRequest)old_pid).Entries)
                    {
                        CommandQueue.Enqueue(subPid);
                    }
                }
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetStatusForTest(OBDDataReaderStatus NewStatus)
    {
        // Goes through the CurrentStatus setter, so StatusChanged and PropertyChanged fire just as
        // in normal use.
        CurrentStatus = NewStatus;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start(String predstavsa_mraz)
    {
        StartLoopV3(predstavsa_mraz);
    }

    /// <summary>
    /// async void: the caller gets control back at the first await that does not finish at once,
    /// and has no Task to wait on. The finally block still resets the status and loopActive however
    /// the loop ends.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public async void StartLoopV3(string predstavsa_mraz)
    {
        SetRunning(true, predstavsa_mraz);
        // ResetVars sets CurrentProtocolNumber to -1 before the first pass, which decides what the
        // first reconnect asks for.
        ResetVars();

        try
        {
            // Each pass makes sure the link is up and then runs one SendOBDRequestV2 call. The
            // loop ends only when Running turns false.
            while (Running)
            {
                // Connecting is reported only when the link has to be (re)made, below; a connected
                // pass keeps the status SendOBDRequestV2 sets.
                if (!IsConnectedBT())
                {
                    DebugWriteSync(string.Format("IsConnectedBT: Connection dropped or not connected, TickCount_Read={0}\n", Environment.TickCount64));

                    // When the user has closed the session, the loop stops instead of
                    // reconnecting. Running is now false, so continue leaves the while.
                    if (CarInfoModel != null && CarInfoModel.IsSessionClosed)
                    {
                        DebugWriteSync("Session closed by user - stopping auto-reconnect\n");
                        SetRunning(false, predstavsa_mraz + " (session closed)");
                        continue;
                    }

                    CurrentStatus = OBDDataReaderStatus.Connecting;

                    if (!await ConnectAsync("StartLoopV3 - !IsConnectedBT part", InitModes.RestoreConnection, ProtocolNumber: this.CurrentProtocolNumber))
                    {
                        // Failed to reconnect
                        CurrentStatus = OBDDataReaderStatus.Disconnected;
                        DebugWriteSync("Failed to reconnect\n");
                        // SimpleTimer.Delay(1000) is called before continue starts the next
                        // connection attempt.
                        SimpleTimer.Delay(1000);
                        continue;
                    }

                    // Avoid "Elm is stuck" error
                    lastTimeConnected = Environment.TickCount64;

                    // Reconnected successfully
                    CurrentStatus = OBDDataReaderStatus.Reading;
                }

                try
                {
                    // The false flag tells SendOBDRequestV2 that it is being called from this
                    // loop.
                    await SendOBDRequestV2(runningOutsideLoopV3: false);
                }
                catch (Exception exx)
                {
                    DebugWriteSync("SendOBDRequest Exception");
                    ExceptionsDictionary.CheckException(exx);

                    // Disconnect on any issues!
                    Disconnect(DisconnectReason.Unknown);
                }
            }

            // Connection is closed only when the loop ends normally. An exception thrown outside
            // the inner try skips this and goes straight to finally.
            Connection?.Close();
        }
        finally
        {
            CurrentStatus = OBDDataReaderStatus.Disconnected;
            DebugWriteSync("StartLoopV3 ended for " + predstavsa_mraz + "\n");
            loopActive = false;
        }
    }

    /// <summary>
    /// Counts failures of a multi-request. Once FailCounter reaches 10, and on every failure after
    /// that, its entries that still have tries left are reset to TryCounter 0 and queued on their
    /// own. Requests that are not multi-requests are ignored.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DisassembleFailedMultiRequest(OBDRequest request)
    {
        if (request.IsMultiRequest)
        {
            var multi = ((OBDMultiRequest)request);
            multi.FailCounter++;
            if (multi.FailCounter >= 10)
            {
                foreach (var subPid in ((OBDMultiRequest) request).Entries)
                {
                    if (subPid.TryCounter < subPid.MAX_TRY_COUNT)
                    {
                        subPid.TryCounter = 0;
                        CommandQueue.Enqueue(subPid);
                    }
                }
            }
        }
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void PushDataToTerminalPage(string reply, OBDRequest request)
    {
        // Sends the reply to the terminal page unless the request is statically generated and
        // DistinctReadings is false for its ModuleID.
        if ((!request.IsStaticallyGenerated) || OBDTerminalPage.GetInstance().DistinctReadings[request.ModuleID])
        {
            OBDTerminalPage.GetInstance().UpdateReply(request, reply);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AddRequestToQueue(OBDRequest request)
    {
        // Appends at the tail. Use InsertRequestInQueue to have a request run next.
        CommandQueue.Enqueue(request);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AddRequestToQueue(string request)
    {
        CommandQueue.Enqueue(new OBDRequest(request));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ResetVars()
    {
        DroidWiFiV2Failed = false;
        initFailCounterOnAT = 0;
        BadELM = false;
        SendDelay = 0;
        NO_DATA_Counter = 0;
        CurrentProtocolNumber = -1;
        _CurrentCarData?.Reset();

        CurrentELMFormat = ELMFormat.Unknown;

        // Auto subscribe self to the collection changed 
        _ECUHeaders.CollectionChanged -= _ECUHeaders_CollectionChanged;
        // Removing before adding keeps exactly one subscription, however many times ResetVars
        // runs.
        _ECUHeaders.CollectionChanged += _ECUHeaders_CollectionChanged;
    }

    /// <summary>
    /// Flags an adapter that only echoes the command. With cmd "0100" and reply "0100\r", the
    /// cleaned reply equals cmd and BadELM becomes true. The comparison is exact and
    /// case-sensitive.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CheckReplyForBadELM(string cmd, string reply)
    {
        if(reply.Replace("\r","").Trim() == cmd)
        {
            BadELM = true;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ParseECUHeaders(string cmd, string reply0100)
    {
        var tHeaders = new List<string>();
        // The first two characters of cmd pick the marker: "09" expects the mode 09 PID 07 reply
        // "4907", and any other mode expects "4100", the reply to 0100.
        var reply_marker = cmd.Substring(0, 2) == "09" ? "4907" : "4100";

        // Parsing is skipped entirely, and headers are left as they are, when the marker is
        // missing or the adapter is flagged as BadELM.
        if (reply0100.Contains(reply_marker) && !_BadELM)
        {
            reply0100 = reply0100.Replace("\n", "\r");

            DebugWithStopWatch(reply0100);

            var list = reply0100.Split(new String[] {"\r"}, StringSplitOptions.RemoveEmptyEntries).ToList();

            // Get headers from reply0100
            foreach (var elm in list)
            {
                // Spaces, colons and line breaks are stripped, so index positions count hex
                // characters only.
                var reply = elm.Replace("\n", "").Replace("\r", "").Replace(" ", "")
                    .Replace(":", "");
                if ((cmd.Substring(0, 2) == "01" && reply.Contains("4100")) 
                    || (cmd.Substring(0, 2) == "09" && reply.Length >= 3 && reply.Substring(0, 3).Contains("490")))
                {
                    var index = reply.IndexOf(reply_marker, StringComparison.Ordinal);
                    // A marker at position 0, or starting more than 10 characters from the end,
                    // sets index to 0.
                    if (index > reply.Length - 10 || index <= 0)
                    {
                        index = 0;
                    }

                    string str = null;
                    // The CAN layout is chosen when the raw reply contains U+0011 or "CAN", or
                    // when the current format is one of the two CAN formats.
                    if (reply0100.Contains("\u0011") || reply0100.Contains("CAN")
                        || CurrentELMFormat is ELMFormat.CAN_11_500 or ELMFormat.CAN_29_500)
                    {
                        // Assume CAN: with headers on the line is header, PCI byte, then the
                        // marker, so the header is everything before the PCI ("7E8", "18DAF110").
                        str = index >= 5 ? reply.Substring(0, index - 2) : null;
                    }
                    else
                    {
                        // Old K-Line only (less chance to fail):
                        str = (elm.Length >= index + 2) ? elm.Substring(index - 2, 4) : null;
                    }

                    if (str != null && (tHeaders.Find(x => x == str) == null)) tHeaders.Add(str);
                }
            }

            // Walks backwards so RemoveAt does not shift entries not yet checked. Every known ECU
            // missing from this reply gets a removal multi-request queued, with a "Finish delete"
            // entry, and is then dropped. If no line gave a header, every known ECU is removed
            // here.
            for (int i = ECUHeaders.Count - 1; i >= 0; i--)
            {
                var ecu = ECUHeaders[i];
                var found = tHeaders.Find(x => x.Equals(ecu.ECU_Header));
                if (found == null)
                {
                    // Clean other ECUs
                    var multi = new OBDMultiRequest("Removing ECU " + ecu.ECU_Header);
                    multi.ModuleID = ecu.ECU_Header;
                    multi.RequestCMD = cmd;
                    OBDEmptyRequest pid = new OBDEmptyRequest("Finish delete", "Finish delete");
                    multi.Add(pid);
                    this.AddRequestToQueue(multi);
                    ECUHeaders.RemoveAt(i);
                }
            }

            // New headers are added once each, and blank ones are skipped.
            foreach (var header in tHeaders)
            {
                if (!(ECUHeaders.ToList().Find(x => x.ECU_Header == header) is ECUHeader))
                {
                    if (header.Trim() != "") ECUHeaders.Add(new ECUHeader(header));
                }
            }

            SelectedECU = -1; // Select all
        }
    }

    /// <summary>
    /// Scans at most the first 10 reply lines. For each line that qualifies, it collects a header
    /// for every occurrence of the marker, so several ECUs answering on one line are all found.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ParseECUHeadersOld(string cmd, string reply0100)
    {
        var tHeaders = new List<string>();
        var reply_marker = cmd.Substring(0, 2) == "09" ? "4907" : "4100";

        if (reply0100.Contains(reply_marker) && !_BadELM)
        {
            reply0100 = reply0100.Replace("\n", "\r");
            var list0100 = reply0100.Split(new String[] {"\r", "\n"}, StringSplitOptions.RemoveEmptyEntries).ToList();

            DebugWithStopWatch(reply0100);

            // Get headers from reply0100
            for (int i = 0; i < 10; i++)
            {
                if (list0100.Count > i)
                {
                    // An exception on one line is written to debug output, and the scan moves on
                    // to the next line.
                    try
                    {
                        var data = list0100[i].Replace(" ", "");
                        if ((cmd.Substring(0, 2) == "01" && data.Contains("4100")) 
                            || (cmd.Substring(0, 2) == "09" && data.Length >= 3 && data.Substring(0, 3).Contains("490")))
                        {
                            var index = data.IndexOf(reply_marker, StringComparison.Ordinal);
                            if (index > data.Length - 8)
                            {
                                index = 0;
                            }

                            // Try to add multiple headers at once (ECU Repeaters/Splitters)
                            index = 0;
                            // The loop continues while another marker exists and at least eight
                            // characters remain from the search position. Each step moves the
                            // search four characters past the marker it just found.
                            while (data.IndexOf(reply_marker, index) != -1 && (index + 8) <= data.Length)
                            {
                                index = data.IndexOf(reply_marker, index) + 4;
                                var str = (data.Length >= index + 2) ? data.Substring(index - 2 - 4, 4) : null;

                                if (str != null && (tHeaders.Find(x => x == str) == null))
                                {
                                    tHeaders.Add(str);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e);
                    }
                }
            }

            // Once every line is read, and only when one gave a header, so an ECU answering on a
            // later line is neither dropped nor queued for deletion.
            if (tHeaders.Count > 0)
            {
                // Remove obsolete ECUs
                for (int j = ECUHeaders.Count - 1; j >= 0; j--)
                {
                    // Reads the entry through a fresh list copy, and walks backwards so
                    // RemoveAt(j) keeps the lower indexes valid.
                    var ecu = ECUHeaders.ToList()[j];
                    if (tHeaders.Find(x => x == ecu.ECU_Header) == null)
                    {
                        // Clean other ECUs
                        var multi = new OBDMultiRequest("Removing ECU " + ecu.ECU_Header);
                        multi.ModuleID = ecu.ECU_Header;
                        multi.RequestCMD = cmd;
                        OBDEmptyRequest pid = new OBDEmptyRequest("Finish delete", "Finish delete");
                        multi.Add(pid);
                        this.AddRequestToQueue(multi);
                        ECUHeaders.RemoveAt(j);
                    }
                }

                // Add new Headers
                foreach (var header in tHeaders)
                {
                    if (!(ECUHeaders.ToList().Find(x => x.ECU_Header == header) is ECUHeader))
                    {
                        ECUHeaders.Add(new ECUHeader(header));
                    }
                }

                SelectedECU = -1; // Select all
            }
        }
    }

    /// <summary>
    /// Escapes CR and LF as literal \r and \n so each message stays on one debug line. The
    /// stopwatch is started before the message is built and stopped after it, and never reset, so
    /// the printed milliseconds add up only the time spent inside these calls, not wall-clock time.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DebugWithStopWatch(string str)
    {
        var sw = stopwatch;
        sw.Start();
        var newStr = str.Replace("\n", "\\n").Replace("\r", "\\r");
        DebugWriteSync("DT: "+sw.ElapsedMilliseconds + "ms: " + newStr + "\n");
        sw.Stop();
        stopwatch = sw;
    }

    /// <summary>
    /// Sets TryCounter to 10 when the format is Car100 and the connection supports a format change,
    /// or when the reply is null, is "00" after trimming, or contains five zero bytes. The null
    /// test comes before Trim, so a null reply never reaches Trim.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Pingrequest_ResponseReceived(OBDRequest request, String data)
    {
        // Request with header FF (100) - toyota
        if ((CurrentELMFormat == ELMFormat.Car100 && Connection.SupportsFormatChange)
            || data == null || data.Trim() == "00" || data.Contains("00 00 00 00 00")) // ECU Reset
        {
            request.TryCounter = 10;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DecodeToCANFrames(string data)
    {
        // Returns without decoding anything while the adapter state is Stopped.
        if (ELMStatus == ELMState.Stopped)
            return;

        // String.Split always returns at least one element, so lines[0] exists even for an empty
        // string.
        List<string> lines = new List<string>(data.Split(line_splitter));

        string currentLine = lines[0];
        if (currentLine.IndexOf(">") >= 0) // remove prompt (though we shouldn't get one)
            currentLine = currentLine.Substring(0, currentLine.IndexOf(">"));

        // A first line that is not hex is blanked, so it never reaches the decoder.
        if (!HexUtil.IsHexString(currentLine))
            currentLine = "";

        int numLines = lines.Count;
        // Each new hex line first hands the previous one, when longer than 20 characters, to
        // CANMsgDecoding.DecodeCANFrame and then takes its place. Lines that are not hex are
        // skipped.
        for (int i = 1; i <= numLines - 1; i++)
        {
            if (lines[i].IndexOf(">") >= 0) // missing end-of-line, probably just the prompt
                lines[i] = lines[i].Substring(0, lines[i].IndexOf(">"));

            if (!HexUtil.IsHexString(lines[i]))
                continue; // not a continuation line

            if (currentLine.Length > 20)
            {
                CANFrame frame = CANMsgDecoding.DecodeCANFrame(currentLine);
            }

            currentLine = lines[i];
            decodeCounter = 1;
        }

        // The last hex line held is decoded here, under the same length rule.
        if (currentLine.Length > 20)
        {
            CANFrame frame = CANMsgDecoding.DecodeCANFrame(currentLine);
        }
    }

    /// <summary>
    /// DecodeToCANFrames sets this to 1 each time a new hex line takes the place of the previous
    /// one.
    /// </summary>
    private ulong decodeCounter = 0;
}
