using System.Diagnostics;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Pages;

/// <summary>
/// The terminal's traffic: a typed command goes to the reader's queue as a one-shot request (AT
/// lines too), and the reply it gets is listed under it.
/// </summary>
public partial class TerminalPage
{
    private readonly Stopwatch stopWatch = new();

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Model is made after InitializeComponent, so the list is given it here.
        listReplies.ItemsSource = Model;
    }

    private void TerminalSendCmd(string cmd)
    {
        cmd = cmd?.Trim() ?? "";
        if (cmd.Length == 0)
            return;
        Model.Add(new TerminalElement { ElementType = TerminalElementTypes.Request, Text = "> " + cmd, LineFinished = true });
        var reader = OBDDataReader.Instance;
        if (!reader.IsRunning || reader.CurrentStatus is OBDDataReaderStatus.Disconnected or OBDDataReaderStatus.Connecting)
        {
            Model.Add(new TerminalElement { ElementType = TerminalElementTypes.Info, Text = AppResources.TerminalNotConnected, LineFinished = true });
            return;
        }
        reader.AddRequestToQueue(new OBDRequest(cmd.ToUpperInvariant(), "Terminal") { MAX_TRY_COUNT = 1 });
    }

    private void TerminalAddResponse(OBDRequest request, string data)
    {
        var lines = string.IsNullOrEmpty(data) ? [request.ElmError ?? ""] : data.Split('\r');
        MainThread.BeginInvokeOnMainThread(() =>
        {
            foreach (var line in lines)
                Model.Add(new TerminalElement { ElementType = TerminalElementTypes.Response, Text = line, LineFinished = true });
            Debug.WriteLine($"Terminal {request.RequestCMD} after {stopWatch.ElapsedMilliseconds} ms: {data}");
        });
    }
}
