/*
 * Holds what every ECU model shares: addressing (protocol, request and response headers, extended
 * and tester address), the command lists for opening and closing a session and for reading and
 * clearing codes, and flags set during a scan. Subclasses supply the ELM format, the existence
 * probe, the read requests and ReadDTCAsync itself. Decoded codes are gathered in DTCCollection, a
 * plain list. Because the object is also an ObservableCollection of the same items, bound views
 * only see those codes once UpdateCollection copies them across.
 */
using CarScannerMaui.CSCode;
using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;
using CarScannerMaui.Tool;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;

namespace CarScannerMaui.ECUModels;

public abstract partial class BaseECU : ObservableCollection<DTCItemV2>, IECU
{
    /// <summary>
    /// Shared names used as Name by several models; DongFengCAN11bitECU compares the name against
    /// the transmission one to choose its commands.
    /// </summary>
    public static string ECU_ENGINE_NAME { get; } = "ECU_ENGINE_NAME";
    public static string ECU_TRANSMISSION_NAME { get; } = "ECU_TRANSMISSION_NAME";
    public static string ECU_ABS_NAME { get; } = "ECU_ABS_NAME";
    public virtual int Protocol
    {
        get => _protocol;
        set => _protocol = value;
    }
    private int _protocol;
    public virtual string Name
    {
        get => _name;
        set => _name = value;
    }
    private string _name;
    public virtual string ShortName { get; }
    public virtual string RequestHeader
    {
        get => _requestHeader;
        set => _requestHeader = value;
    }
    private string _requestHeader;
    public virtual string ResponseHeader
    {
        get => _responseHeader;
        set => _responseHeader = value;
    }
    private string _responseHeader;
    public virtual string ExtendedAddress
    {
        get => _extendedAddress;
        set => _extendedAddress = value;
    }
    private string _extendedAddress;
    public virtual string TesterAddress
    {
        get => _testerAddress;
        set => _testerAddress = value;
    }
    private string _testerAddress;
    public virtual List<string> ReadDTCCommands
    {
        get => _readDTCCommands;
        set => _readDTCCommands = value;
    }
    private List<string> _readDTCCommands;
    public virtual List<string> ClearDTCCommands
    {
        get => _clearDTCCommands;
        set => _clearDTCCommands = value;
    }
    private List<string> _clearDTCCommands;
    public virtual List<string> OpenSessionCommands
    {
        get => _openSessionCommands;
        set => _openSessionCommands = value;
    }
    private List<string> _openSessionCommands;
    public virtual List<string> CloseSessionCommands
    {
        get => _closeSessionCommands;
        set => _closeSessionCommands = value;
    }

    private List<string> _closeSessionCommands;
    /// <summary>
    /// Keyed by hex command or reply text, such as "1904", with a description as the value.
    /// </summary>
    public Dictionary<string, string> IdentsASCII
    {
        get => _identsASCII;
        set => _identsASCII = value;
    }

    private Dictionary<string, string> _identsASCII;
    public Dictionary<string, string> IdentsHEX
    {
        get => _identsHEX;
        set => _identsHEX = value;
    }

    private Dictionary<string, string> _identsHEX;
    public abstract ELMFormat ELMFormat { get; }

    private bool _Highlighted;
    public bool Highlighted
    {
        get => _Highlighted;
        set => _Highlighted = value;
    }

    /// <summary>
    /// The setter is protected, so only ECU classes change it; BaseKWPECU clears and sets it on
    /// other KWP units that share its response header.
    /// </summary>
    private bool _ECUExists;
    public virtual bool ECUExists
    {
        get { return _ECUExists; }
        protected set { _ECUExists = value; }
    }

    private bool _IsSelected;
    public virtual bool IsSelected
    {
        get => _IsSelected;
        set => _IsSelected = value;
    }

    /// <summary>
    /// Readonly list that decoders fill and that is never replaced; UpdateCollection mirrors it
    /// into the observable collection.
    /// </summary>
    private readonly List<DTCItemV2> _dtcCollection = [];
    public virtual List<DTCItemV2> DTCCollection { get => _dtcCollection; }

    private bool _removeOtherRequestsIfUDSReadResponded = false;
    public virtual bool RemoveOtherRequestsIfUDSReadResponded
    {
        get => _removeOtherRequestsIfUDSReadResponded;
        set => _removeOtherRequestsIfUDSReadResponded = value;
    }

    private bool _testELMDevice = false;
    public virtual bool TestELMDevice
    {
        get => _testELMDevice;
        set => _testELMDevice = value;
    }
        
    private bool _cycleThroughOpenSessionCommands = false;
    public virtual bool CycleThroughOpenSessionCommands
    { 
        get => _cycleThroughOpenSessionCommands;
        set => _cycleThroughOpenSessionCommands = value;
    }

    /// <summary>
    /// A default token, which never reports cancellation unless a subclass assigns another one;
    /// BaseKWPECU checks it before monitoring the bus.
    /// </summary>
    protected CancellationToken cancellationToken = new();

    private string _ECUInfo;
    public string ECUInfo
    {
        get => _ECUInfo;
        set => _ECUInfo = value;
    }

    private bool _badELMDetected = false;
    protected virtual bool BadELMDetected
    {
        get => _badELMDetected;
        set => _badELMDetected = value;
    }

    /// <summary>
    /// BaseKWPECU treats a null or empty result as no probe and skips the existence test.
    /// </summary>
    protected abstract OBDRequest[] GetTestECUExistsRequest();

    protected virtual void AddKWP2000Idents() { }

    protected virtual void AddUDSIdents() { }

    public abstract OBDRequest GetRequestForCommand(string cmd);

    protected abstract OBDRequest[] GetDTCReadRequests();

    public abstract Task ReadDTCAsync(IEnumerable<IECU> otherECUs, Action badELMDetectedCallback, CancellationToken token);


    protected BaseECU() { }

    /// <summary>
    /// Clears and then re-adds every item so bound views see the list as it now stands; adding to
    /// DTCCollection alone raises no change event.
    /// </summary>
    public virtual void UpdateCollection()
    {
        Clear();
        foreach (var dtc in DTCCollection)
            Add(dtc);
    }

    /// <summary>
    /// Hook with no work here; BaseKWPECU.ReadDTCAsync calls it at the start of each read.
    /// </summary>
    public virtual void Reset()
    {
    }
}
