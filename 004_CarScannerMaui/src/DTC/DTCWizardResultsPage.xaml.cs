/*
 * Shows the fault codes produced by a list of diagnostic requests handed over by navigation, and
 * lets the user read again, clear all, clear one unit, cancel or export. The query supplies a mode
 * and a request array, which Init stores; on the first Loaded event the page either sends the
 * stored clear requests and then reads again, or reads straight away. RunAsync sends each command
 * string as a new request through the ELM327 instance on a worker task, merges the codes decoded
 * from every reply into the shared _dtcs list under a lock, and reports whether any clear request
 * got a positive reply. Every read path empties _dtcs first and ends in FinishRead, which rebinds
 * the list.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Localizations;
using CarScannerMaui.Settings;

namespace CarScannerMaui.DTC;

public partial class DTCWizardResultsPage : AutoAdjustableContentPage, IQueryAttributable
{
	public DTCWizardResultsPage()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Both keys must be present with these types, as the setup page passes them; the casts throw
    /// otherwise.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        Init(
            (DTCWizardSetupPage.DTCMode)query["Mode"],
            (OBD2.OBDRequest[])query["Commands"]);
    }

    #region Private members

    private DTCWizardSetupPage.DTCMode _mode;
    private OBD2.OBDRequest[] _commands = [];
    private readonly List<DTCItemV2> _dtcs = [];
    private CancellationTokenSource? _cts;
    private bool _started;

    private void Init(DTCWizardSetupPage.DTCMode mode,OBD2.OBDRequest[] commands)
    {
        _mode = mode;
        _commands = commands;
        // Resetting the flag lets the next Loaded event run the newly supplied commands.
        _started = false;
    }

    private void UpdateDTCList()
    {
        BindableLayout.SetItemsSource(dtcList, null);
        // The ToList snapshot keeps the bound items apart from _dtcs, which reply handlers change
        // under the lock.
        BindableLayout.SetItemsSource(dtcList, _dtcs.ToList());
    }

    /// <summary>A clear service: J1979 04, KWP2000/UDS 14, routine control 31.</summary>
    private static bool IsClear(OBD2.OBDRequest r) => r.RequestCMD.Replace(" ", "") is ['0', '4', ..] or ['1', '4', ..] or ['3', '1', ..];

    /// <summary>
    /// Sends the commands one after the other (fresh requests, each to every unit) and collects
    /// the codes of every unit's reply; returns whether any unit confirmed a clear command.
    /// </summary>
    private async Task<bool> RunAsync(IEnumerable<string> commands)
    {
        // Signals any earlier run to stop; each run has its own token, so cancelling this one
        // later leaves nothing else affected.
        _cts?.Cancel();
        _cts = new CancellationTokenSource();
        var token = _cts.Token;
        // Materialized once so Count is fixed for the loop and the progress figures.
        var list = commands.ToList();
        bool cleared = false;
        activity.IsRunning = true;
        try
        {
            // Cancellation is checked between commands; the token is also handed to the request
            // itself.
            for (int i = 0; i < list.Count && !token.IsCancellationRequested; i++)
            {
                ProgressChanged(this, list[i]);
                // Reports how many commands are left, e.g. 3, 2, 1 for three commands, which keeps
                // Read and Clear disabled and Cancel enabled; the finally block reports 0.
                OBDReader_DTCReadingQueueProgress(this, list.Count - i);
                var request = new OBD2.OBDRequest(list[i]) { MAX_TRY_COUNT = 1, IsResponseExpected = false };
                request.ResponseDecoded += (r, data, ok, header) =>
                {
                    if (!ok || data.Length == 0)
                        return;
                    // A positive reply's first byte is the request's service plus 0x40, e.g. 0x14
                    // → 0x54 or 0x04 → 0x44; only such a reply to a clear request sets cleared.
                    if (IsClear(r) && data[0] == (byte)(Convert.ToByte(r.RequestCMD[..2], 16) + 0x40))
                        cleared = true;
                    // The request runs inside Task.Run, so the shared list is only touched under
                    // this lock.
                    lock (_dtcs)
                    {
                        foreach (var dtc in DTC_SAE.From(r, data))
                        {
                            dtc.ECUInfo = header;
                            // Convert.FromHexString needs an even length, so an odd header is
                            // padded, e.g. "7E8" → "07E8" → bytes 0x07, 0xE8.
                            dtc.ResponseAddress = string.IsNullOrEmpty(header) ? null : Convert.FromHexString(header.Length % 2 == 1 ? "0" + header : header);
                            // A code already reported by an overlapping request is kept once.
                            if (!_dtcs.Any(x => x.MayEqual(dtc)))
                                _dtcs.Add(dtc);
                        }
                    }
                };
                await Task.Run(() => OBD2.ELM327.Instance().Request(request, false, null, token), token);
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            // Runs however the loop ends, cancelled included, so the spinner stops and the buttons
            // are re-enabled.
            activity.IsRunning = false;
            OBDReader_DTCReadingQueueProgress(this, 0);
        }
        return cleared;
    }

    /// <summary>
    /// A page opened with clear commands reads through the profile PIDs instead, since resending
    /// its stored commands would clear again.
    /// </summary>
    private IEnumerable<string> ReadCommands() =>
        _commands.Any(IsClear)
            ? MainPage.createRequestForPIDs(DTCWizardProfileUtils.GetOBDPIDs()).Select(r => r.RequestCMD)
            : _commands.Select(r => r.RequestCMD);

    /// <summary>
    /// A page opened for reading clears with the single "04" request.
    /// </summary>
    private IEnumerable<string> ClearCommands() =>
        _commands.Any(IsClear) ? _commands.Where(IsClear).Select(r => r.RequestCMD) : ["04"];

    #endregion

    #region Events handling

    /// <summary>
    /// Loaded can fire more than once; only the first run per Init sends commands. In clear mode
    /// the codes collected during the clear are dropped by FinishClear's re-read.
    /// </summary>
    private async void ContentPage_Loaded(object sender, EventArgs e)
    {
        if (_started)
            return;
        _started = true;
        if (_commands.Any(IsClear))
        {
            bool cleared = await RunAsync(_commands.Select(r => r.RequestCMD));
            FinishClear(cleared);
        }
        else
        {
            _dtcs.Clear();
            await RunAsync(ReadCommands());
            FinishRead();
        }
    }

    private void ProgressChanged(object sender, string progress)
    {
        lblProgress.Text = progress;
    }

    /// <summary>Clears the tapped code's unit (UDS 14 with the code's group to the unit), then reads again.</summary>
    private async void ClearOneLinkButton_Clicked(object sender, EventArgs e)
    {
        // Only a three-hex-digit reply header is accepted, since the request address is derived
        // from it.
        if ((sender as BindableObject)?.BindingContext is not DTCItemV2 dtc || string.IsNullOrEmpty(dtc.ECUInfo) || dtc.ECUInfo.Length != 3)
            return;
        // The request address is the reply address minus 8, e.g. "7E8" → 0x7E0 → "7E0".
        string requestHeader = (Convert.ToInt32(dtc.ECUInfo, 16) - 8).ToString("X3");
        // The reply isn't checked here; the re-read that follows shows what is left.
        var request = new OBD2.OBDRequest([requestHeader], "14FFFFFF", "54", "54", 3000, OBD2.ConnectionType.OBD_WIFI, null) { MAX_TRY_COUNT = 1 };
        await Task.Run(() => OBD2.ELM327.Instance().Request(request, false, null, CancellationToken.None));
        _dtcs.Clear();
        await RunAsync(ReadCommands());
        FinishRead();
    }

    private void btnCancel_Clicked(object sender, EventArgs e)
    {
        _cts?.Cancel();
    }

    private void btnBack_Clicked(object sender, EventArgs e)
    {
        EndNavigation();
    }

    private async void DTCItem_Tapped(object sender, TappedEventArgs e)
    {
        if ((sender as BindableObject)?.BindingContext is not DTCItemV2 dtc)
            return;
        var lines = new[] { dtc.Description, dtc.System, string.Join(", ", dtc.StatusTexts), dtc.ECUInfo }.Where(l => !string.IsNullOrEmpty(l));
        await DisplayAlertAsync(dtc.DTC, string.Join("\n", lines), AppResources.Ok);
    }

    private async void btnClear_Clicked(object sender, EventArgs e)
    {
        if (!await DisplayAlertAsync(string.Empty, AppResources.ClearDtcErrors + "?", AppResources.Yes, AppResources.No))
            return;
        bool cleared = await RunAsync(ClearCommands());
        FinishClear(cleared);
    }

    private void OBDReader_DTCReadingQueueProgress(object sender, int requestsInQueueLeft)
    {
        // With 0 left, Read and Clear are enabled and Cancel disabled; otherwise the reverse.
        btnRead.IsEnabled = btnClear.IsEnabled = requestsInQueueLeft == 0;
        btnCancel.IsEnabled = requestsInQueueLeft > 0;
    }     

    private void FinishRead()
    {
        lblProgress.Text = _dtcs.Count == 0 ? "No fault codes" : $"{_dtcs.Count} fault code(s)";
        UpdateDTCList();
    }

    /// <summary>After a clear: the codes are read again, to show what is left.</summary>
    private async void FinishClear(bool cleared)
    {
        _dtcs.Clear();
        await RunAsync(ReadCommands());
        FinishRead();
        // The clear result is prefixed after FinishRead sets the count, e.g. "Cleared. 2 fault
        // code(s)".
        lblProgress.Text = (cleared ? "Cleared. " : "Not cleared. ") + lblProgress.Text;
    }     

    private async void btnRead_Clicked(object sender, EventArgs e)
    {
        _dtcs.Clear();
        await RunAsync(ReadCommands());
        FinishRead();
    }

    private async void btnExportReport_Clicked(object sender, EventArgs e)
    {
        // Writes one line per code to a timestamped file under the app data DTC folder; a failed
        // share is ignored and the path is shown either way.
        var folder = Path.Combine(FileSystem.AppDataDirectory, "DTC");
        Directory.CreateDirectory(folder);
        var file = Path.Combine(folder, $"dtc_wizard_{DateTime.Now:yyyyMMdd_HHmmss}.txt");
        await File.WriteAllLinesAsync(file, _dtcs.Select(d => $"{d.ECUInfo}  {d.DTC}  {string.Join(", ", d.StatusTexts)}  {d.Description}"));
        try
        {
            await Share.Default.RequestAsync(new ShareFileRequest { Title = "Fault codes", File = new ShareFile(file) });
        }
        catch (Exception)
        {
        }
        await DisplayAlertAsync(string.Empty, file, AppResources.Ok);
    }

    #endregion

    #region Navigation

    private void EndNavigation()
    {
        // Stops a running loop before leaving the page.
        _cts?.Cancel();
        _ = Shell.Current.GoToAsync("..");
    }

    #endregion
}
