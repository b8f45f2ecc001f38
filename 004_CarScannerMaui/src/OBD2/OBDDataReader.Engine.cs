using System.Diagnostics;
using CarScannerMaui.DataModels.CarInfo;
using CarScannerMaui.Settings;

namespace CarScannerMaui.OBD2;

/// <summary>
/// The adapter talker's link part: the one reader the app uses (Instance), the start and stop the
/// main screen calls, the connect with the ELM init and protocol search, the queue drain with the
/// per-request CAN set-up and the reply handling, and the disconnect.
/// </summary>
public partial class OBDDataReader
{
    private const int ResetTimeoutMs = 3000;
    private const int SearchTimeoutMs = 15000;
    private const int AtTimeoutMs = 2000;
    private const int MaxRepliesWithoutPrompt = 3;

    private static OBDDataReader? instance;
    private static readonly object instanceLock = new();

    /// <summary>The reader every page and facade talks to.</summary>
    public static OBDDataReader Instance
    {
        get
        {
            lock (instanceLock)
                return instance ??= new OBDDataReader();
        }
    }

    /// <summary>True while the main screen's demo mode stands in for an adapter.</summary>
    public static bool IsDemoMode { get; private set; }

    /// <summary>The protocol the adapter found, with the link requests are sent through (null until connected).</summary>
    public OBDProtocol? CurrentOBDProtocol { get; private set; }

    /// <summary>The adapter's identification (ATZ reply), e.g. "ELM327 v1.5".</summary>
    public string AdapterVersion { get; private set; } = "";

    /// <summary>The protocol a first connect sets (ATSP); 0 searches automatically.</summary>
    public int PreferredProtocolNumber { get; set; }

    /// <summary>Set from StartReadingData until StartLoopV3 has ended (after Running turned false).</summary>
    private volatile bool loopActive;

    /// <summary>True while the loop runs (from StartReadingData until it ends).</summary>
    public bool IsRunning => Running;

    /// <summary>Starts the read loop: it connects (and reconnects) to the adapter the connection settings name.</summary>
    public void StartReadingData()
    {
        if (Running)
            return;
        if (loopActive)
        {
            // A stopped loop ends after its current pass; the new one starts once it has (two loops
            // would share the link and the status). Meanwhile the status says a connection is on its
            // way, not the stopped session's Connected.
            CurrentStatus = OBDDataReaderStatus.Connecting;
            _ = Task.Run(async () =>
            {
                while (loopActive)
                    await Task.Delay(20);
                StartReadingData();
            });
            return;
        }
        loopActive = true;
        if (IsDemoMode)
            Demo(false);
        CarInfoModel ??= new CarInfoViewModel();
        CarInfoModel.IsSessionClosed = false;
        DisconnectRequested = false;
        // The loop's awaits must not come back on the caller's context (the UI thread's), so it
        // is started without one and its continuations run on the thread pool.
        var context = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(null);
        try
        {
            Start("StartReadingData");
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(context);
        }
    }

    /// <summary>Ends the session: the loop stops after the current pass, closes the link and reports Disconnected.</summary>
    public void StopReadingData()
    {
        if (CarInfoModel != null)
            CarInfoModel.IsSessionClosed = true;
        DisconnectRequested = true;
        if (Running)
            Disconnect(DisconnectReason.UserRequested);
        else if (IsDemoMode)
            Demo(false);
    }

    /// <summary>
    /// Demo mode: no adapter; the reader reports Connected with one demo ECU so the screens can be
    /// shown, and requests get no replies. Off returns to Disconnected.
    /// </summary>
    public static void Demo(bool on)
    {
        var reader = Instance;
        if (on && reader.Running)
            reader.StopReadingData();
        IsDemoMode = on;
        reader.ECUHeaders.Clear();
        if (on)
        {
            reader.ECUHeaders.Add(new ECUHeader("7E8"));
            reader.CurrentStatus = OBDDataReaderStatus.Connected;
        }
        else
        {
            reader.CurrentStatus = OBDDataReaderStatus.Disconnected;
        }
    }

    private bool IsConnectedBT() => Connection != null && Connection.Connected && ELMStatus == ELMState.Running;

    /// <summary>
    /// Opens the link (Wi-Fi: WifiIP:WifiPort; Bluetooth: the saved adapter address) and runs the
    /// ELM init: reset, echo/linefeeds off, spaces and headers on, STN/vLinker detection, the
    /// protocol search with 0100 (or the given protocol), ATDPN, and the ECU list from the 0100
    /// reply. False when the adapter or the car does not answer.
    /// </summary>
    private async Task<bool> ConnectAsync(string caller, InitModes mode, int ProtocolNumber)
    {
        DebugWriteSync($"ConnectAsync from {caller}, mode {mode}, protocol {ProtocolNumber}\n");
        ELMStatus = ELMState.Initializing;
        Connection?.Close();
        CurrentOBDProtocol = null;
        SetELM327_LastSentHeader(null);

        var settings = SharedSettings.Instance;
        LastUsedConnectionType = settings.ConnectionType;
        // A USB link takes the first attached adapter.
        LastDeviceID = LastUsedConnectionType switch
        {
            ConnectionTypes.BT => settings.BluetoothDeviceAddress,
            ConnectionTypes.UsbSerialPort => "",
            _ => settings.WifiIP + ":" + settings.WifiPort,
        };
        Connection = OBDConnection.Create(App.ServiceProvider, LastUsedConnectionType);
        if (Connection == null)
        {
            DebugWriteSync("No adapter link is registered for " + LastUsedConnectionType + "\n");
            return false;
        }

        var log = PCLDebugStream.CurrentInstance ?? new PCLDebugStream();
        try
        {
            if (!await Connection.ConnectAsync(LastDeviceID, log))
                return false;

            var reset = await Connection.SendCommandAsync("ATZ", ResetTimeoutMs);
            AdapterVersion = ElmReply.Lines(reset, "ATZ").LastOrDefault() ?? "";
            if (!AdapterVersion.Contains("ELM", StringComparison.OrdinalIgnoreCase))
            {
                initFailCounterOnAT++;
                DebugWriteSync("The adapter did not answer ATZ: " + reset + "\n");
                Connection.Close();
                return false;
            }
            foreach (var at in new[] { "ATE0", "ATL0", "ATS1", "ATH1", "ATAT" + settings.ELMAdaptiveTiming })
                await Connection.SendCommandAsync(at, AtTimeoutMs);

            STCommandsSupported = IsAnswered(await Connection.SendCommandAsync("STI", AtTimeoutMs), "STI");
            VTCommandsSupported = IsAnswered(await Connection.SendCommandAsync("VTI", AtTimeoutMs), "VTI");

            if (ProtocolNumber <= 0)
                ProtocolNumber = PreferredProtocolNumber > 0 ? PreferredProtocolNumber : settings.ELMProtocol;
            await Connection.SendCommandAsync(ProtocolNumber > 0 ? "ATSP" + ProtocolNumber.ToString("X") : "ATSP0", AtTimeoutMs);
            var reply0100 = string.Join("\r", ElmReply.Lines(await Connection.SendCommandAsync("0100", SearchTimeoutMs), "0100"));
            CheckReplyForBadELM("0100", reply0100);
            var error = ElmReply.FindError(reply0100);
            if (error != null || reply0100.Length == 0)
            {
                DebugWriteSync("The car did not answer 0100: " + (error ?? "no reply") + "\n");
                Connection.Close();
                return false;
            }

            var dpn = ElmReply.Lines(await Connection.SendCommandAsync("ATDPN", AtTimeoutMs), "ATDPN").LastOrDefault() ?? "";
            CurrentProtocolNumber = int.TryParse(dpn.TrimStart('A'), System.Globalization.NumberStyles.HexNumber, null, out var number) ? number : 0;
            CurrentELMFormat = CurrentProtocolNumber switch
            {
                6 or 8 or 0xB or 0xC => ELMFormat.CAN_11_500,
                7 or 9 or 0xA => ELMFormat.CAN_29_500,
                _ => ELMFormat.ELM,
            };
            CurrentOBDProtocol = new OBDProtocol(CurrentProtocolNumber, Connection);

            // The header parser reads the reply as the adapter gives it with spaces off.
            ParseECUHeaders("0100", reply0100.Replace(" ", ""));
            ELMStatus = ELMState.Running;
            LastSuccessfulPing = TimeSpan.FromMilliseconds(Environment.TickCount64);
            NO_DATA_Counter = 0;
            DebugWriteSync($"Connected: {AdapterVersion}, protocol {dpn}, ECUs {string.Join(",", ECUHeaders.Select(e => e.ECU_Header))}\n");
            log.Flush();
            return true;
        }
        catch (Exception ex)
        {
            ExceptionsDictionary.CheckException(ex);
            Connection?.Close();
            return false;
        }
    }

    private static bool IsAnswered(string reply, string cmd)
    {
        var lines = ElmReply.Lines(reply, cmd);
        return lines.Count > 0 && ElmReply.FindError(reply) == null;
    }

    /// <summary>
    /// Sends the next queued request and hands its reply on; with an empty queue it reports
    /// Connected and waits ReadDelay. A link that dropped, or an adapter that stopped giving its
    /// prompt, ends in Disconnect (the loop then reconnects).
    /// </summary>
    private async Task SendOBDRequestV2(bool runningOutsideLoopV3)
    {
        if (DisconnectRequested)
            return;
        if (Connection == null || !Connection.Connected)
        {
            Disconnect(DisconnectReason.NoDataReceived);
            return;
        }
        if (!CommandQueue.TryDequeue(out var request))
        {
            if (_CurrentStatus != OBDDataReaderStatus.Connected)
                CurrentStatus = OBDDataReaderStatus.Connected;
            QueueCompleted?.Invoke(this, EventArgs.Empty);
            await Task.Delay(_ReadDelay);
            return;
        }
        if (_CurrentStatus != OBDDataReaderStatus.Working)
            CurrentStatus = OBDDataReaderStatus.Working;

        WorkingWithQueue = true;
        try
        {
            await SendRequestAsync(request);
        }
        finally
        {
            WorkingWithQueue = false;
        }
        if (SendDelay > 0)
            await Task.Delay(SendDelay);
    }

    private async Task SendRequestAsync(OBDRequest request)
    {
        if (request is OBDEmptyRequest)
            return;
        if (request is OBDMultiRequest multi)
        {
            foreach (var entry in multi.Entries)
                await SendRequestAsync(entry);
            return;
        }

        request.Protocol = CurrentOBDProtocol;
        if (request.BeforeSend != null)
            await request.BeforeSend(request);
        var connection = Connection!;
        var cmd = request.RequestCMD;
        if (!request.IsAtCommand && CurrentOBDProtocol is { IsCAN: true })
        {
            PrepareCANRequest(request);
            // With CAN auto-formatting off the adapter sends the bytes as given, so the single
            // frame's PCI (the length) goes first.
            if (!connection.AutoFormat)
                cmd = (cmd.Replace(" ", "").Length / 2).ToString("X2") + cmd.Replace(" ", "");
        }
        else if (!request.IsAtCommand && CurrentOBDProtocol != null && request.Header != ELM327_LastSentHeader)
        {
            // K-line: the unit's 3-byte header, or back to the protocol's functional one.
            connection.SendData("ATSH" + (request.Header ?? (CurrentOBDProtocol.Number == 3 ? "686AF1" : "C133F1")));
            SetELM327_LastSentHeader(request.Header);
        }
        else if (request.IsAtCommand && request.Header != null)
            SetELM327_LastSentHeader(request.Header); // a unit's raw set-up line (ATSH, ATCRA): a request without a header then goes back to the functional one
        LastAction = RemoteDeviceLastAction.Write;
        CommandsCounter++;
        var raw = request.MonitorMs > 0
            ? await connection.MonitorAsync(request.MonitorMs)
            : await connection.SendCommandAsync(cmd, request.Timeout > 0 ? request.Timeout : OBDRequest.DefaultTimeoutMs);
        LastAction = RemoteDeviceLastAction.Read;
        LastReadTimeStamp = TimeSpan.FromMilliseconds(Environment.TickCount64);

        if (raw.Length == 0)
        {
            // No prompt in time: the adapter is stuck or the link is gone.
            NO_DATA_Counter++;
            request.TryCounter++;
            request.ElmError = "TIMEOUT";
            request.RaiseResponseReceived("");
            if (NO_DATA_Counter >= MaxRepliesWithoutPrompt)
                Disconnect(DisconnectReason.ELMStuck);
            return;
        }
        HandleReply(request, cmd, raw);
    }

    /// <summary>
    /// The CAN set-up a request needs before it goes out: its header, receive filter and keys
    /// (CAN11bitHelper / CAN29bitHelper); a request without a header after one with a header
    /// returns the adapter to the OBD functional address.
    /// </summary>
    private void PrepareCANRequest(OBDRequest request)
    {
        var header = request.Header;
        bool is29bit = CurrentOBDProtocol!.Is29bit;
        if (header == null)
        {
            if (ELM327_LastSentHeader == null)
                return;
            var connector = CurrentOBDProtocol.Connector;
            connector.SendData("ATSH" + (is29bit ? "18DB33F1" : "7DF"));
            connector.SendData(RequestMessageGenerator.Command_SET_REC_ALL);
            connector.SendData(RequestMessageGenerator.Command_AT_CAF_1_PROTOCOL);
            SetELM327_LastSentHeader(null);
            return;
        }
        if (is29bit)
        {
            CurrentOBDProtocol.Connector.SendData("ATSH" + header.ToHexString());
            CAN29bitHelper.SetKeysForSTN(request);
        }
        else
        {
            CAN11bitHelper.UpdateCommandsForSTN(request);
        }
        SetELM327_LastSentHeader(header);
    }

    /// <summary>
    /// A reply: its lines, the adapter's error (NO DATA, CAN ERROR, ?...), the negative-response
    /// check, the ISO-TP messages per ECU; then ResponseDecoded (once per answering ECU, 7F sid 78
    /// "pending" messages skipped), ResponseReceived (the text) and the terminal's copy.
    /// A 0100 reply also refreshes the ECU list. NO DATA is retried up to the request's MAX_TRY_COUNT.
    /// </summary>
    private void HandleReply(OBDRequest request, string sentCmd, string raw)
    {
        var lines = ElmReply.Lines(raw, sentCmd);
        var text = string.Join("\r", lines);
        request.cmdResponseFormatted = text;
        request.ElmError = ElmReply.FindError(raw);
        CheckReplyForBadELM(sentCmd, text);

        if (CurrentELMFormat == ELMFormat.CAN_11_500 && !request.IsAtCommand)
            CAN11bitHelper.Request_ResponseReceivedCheckForNegativeResponseAndForCancellation(request, text);
        else
            request.ResponseReceivedCheckForNegativeResponseAndForCancellation(text);

        if (request.ElmError == null)
        {
            NO_DATA_Counter = 0;
            LastSuccessfulPing = TimeSpan.FromMilliseconds(Environment.TickCount64);
        }
        else if (request.ElmError == ErrorDescription.NO_DATA)
        {
            request.TryCounter++;
            if (request.TryCounter < request.MAX_TRY_COUNT && request.Parent == null)
                CommandQueue.Enqueue(request);
            else if (request.Parent != null)
                DisassembleFailedMultiRequest(request.Parent);
        }

        if (!request.IsAtCommand && request.ElmError == null)
        {
            bool isCan = CurrentOBDProtocol?.IsCAN == true;
            var messages = ElmReply.Assemble(lines, headers: true, isCan, CurrentOBDProtocol?.Is29bit == true)
                .Where(m => !m.IsResponsePending).ToList();
            if (messages.Count > 0)
                request.cmdResponseRaw = messages[0].Data;
            foreach (var message in messages)
            {
                request.RaiseResponseDecoded(message.Data, message.NegativeResponseCode == null, message.Header);
                Abrp.AbrpLiveFeed.OnDecoded(message.Data);
            }
            if (sentCmd.Replace(" ", "") == "0100")
                ParseECUHeaders("0100", text.Replace(" ", ""));
        }
        // The text last: whoever waits for the reply finds the decoded messages handled.
        request.RaiseResponseReceived(text);
        ReplyHandedOn?.Invoke(request, text);
        RaiseStatusUpdate();
        PushDataToTerminalPage(text, request);
    }

    /// <summary>Closes the link. A user's disconnect also ends the loop; any other reason lets it reconnect.</summary>
    private void Disconnect(DisconnectReason reason)
    {
        DebugWriteSync("Disconnect: " + reason + "\n");
        ELMStatus = ELMState.Stopped;
        SetELM327_LastSentHeader(null);
        ECUHeaders.Clear(); // the next session lists the units that answer it
        if (reason == DisconnectReason.UserRequested)
        {
            SetRunning(false, "Disconnect " + reason);
            CommandQueue.Clear(); // what was asked of this session is not sent to the next one
        }
        Connection?.Close();
    }
}
