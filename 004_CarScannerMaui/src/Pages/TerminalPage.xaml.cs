/*
 * Runs a command terminal. Typed text goes to TerminalSendCmd, and responses arriving through
 * OnResponseReceived are passed to TerminalAddResponse. The static Instance points at the page
 * from construction until navigating away or cancelling.
 */
namespace CarScannerMaui.Pages;

using static CarScannerMaui.MauiProgram;

using System.Collections.ObjectModel;

using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2;

using static CarScannerMaui.Common.CommonUtils;

public partial class TerminalPage : AutoAdjustableContentPage
{
    public ObservableCollection<TerminalElement> Model
    {
        get;
        private set;
    }

    public static TerminalPage Instance
    {
        get;
        private set;
    }

    public TerminalPage()
    {
        InitializeComponent();

        Instance = this;
        Model = [];
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // The stopwatch restarts from zero on every visit.
        stopWatch.Reset();
        stopWatch.Start();

        entryCmd.Focus();

        // Focus is requested again every half second up to two seconds after arrival.
        MH.PostDelayed(entryCmd.Focus, 500);
        MH.PostDelayed(entryCmd.Focus, 1000);
        MH.PostDelayed(entryCmd.Focus, 1500);
        MH.PostDelayed(entryCmd.Focus, 2000);
    }

    protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
    {
        Instance = null;
    }

    internal void OnResponseReceived(string data, OBDRequest request)
    {
        // Responses with no request, or received in design mode, are dropped.
        if (request is null || IsDesignMode)
            return;

        TerminalAddResponse(request, data);
    }

    private void btnSend_Clicked(object sender, EventArgs e)
    {
        this.Feedback();
        var s = entryCmd.Text;
        TerminalSendCmd(s);
        // The entry is cleared and refocused so the next command can be typed at once.
        entryCmd.Text = string.Empty;
        entryCmd.Focus();
    }

    private void btnCancel_Clicked(object sender, EventArgs e)
    {
        this.Feedback();
        Instance = null;
        App.Current?.MainPage?.NavigateBack();
    }

    private void entryCmd_Completed(object sender, EventArgs e)
    {
        var s = entryCmd.Text;
        TerminalSendCmd(s);
        entryCmd.Text = string.Empty;
        entryCmd.Focus();
    }
}
