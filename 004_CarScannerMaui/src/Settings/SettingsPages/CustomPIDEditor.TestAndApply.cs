using System.ComponentModel;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>
/// The custom sensor editor's test and apply: the sensor's request is sent to the car and its
/// reply and computed value shown; applying makes it one of the car's sensors (the live lists show it).
/// </summary>
public partial class CustomPIDEditor
{
    private bool subscribed;

    /// <summary>What the formula can use: the reply's data bytes A..H and the custom functions.</summary>
    public static IReadOnlyList<VarItem> FormulaVariables { get; } =
        "ABCDEFGH".Select(c => new VarItem(c.ToString()))
            .Concat(new[] { "GetBit(A,0)", "Signed(A)", "Int16(A,B)", "Float32(A,B,C,D)", "IF(A>0,B,C)", "Max(A,B)", "Min(A,B)" }.Select(f => new VarItem(f)))
            .ToList();

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (_pid == null)
            return;
        BindingContext = _pid;
        PIDFormulaVars.ItemsSource = FormulaVariables.ToList();
        if (!subscribed)
        {
            _pid.PropertyChanged += Model_PropertyChanged;
            subscribed = true;
        }
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        if (_pid != null && subscribed)
        {
            _pid.PropertyChanged -= Model_PropertyChanged;
            subscribed = false;
        }
    }

    /// <summary>Sends the sensor's request once; the reply and the value it decodes to are shown.</summary>
    private void test_pid(bool forGroup = false)
    {
        if (_pid == null || string.IsNullOrEmpty(_pid.Request))
            return;
        lbTestResult.Text = "...";
        CustomPidTextExtensions.Tested = _pid;
        mainRequest = _pid.GetOBDRequest();
        mainRequest.ResponseReceived += MainRequest_ResponseReceived;
        mainRequest.ResponseDecoded += MainRequest_ResponseDecoded;
        if (forGroup)
            mainRequest.MAX_TRY_COUNT = 2;
        _ = OBDConnectionManager.ScannerPage.RunOneRequestAsync(mainRequest);
    }

    /// <summary>The sensor joins the car's sensors: registered, available, listed and polled with the others.</summary>
    private void apply_vag_item_to_main_device()
    {
        if (_pid == null)
            return;
        if (string.IsNullOrEmpty(_pid.ShortName))
            _pid.ShortName = _pid.Name;
        PIDsLocator.Register(_pid);
        _pid.IsAvailable = true;
        CarScannerMaui.Common.MessagingService.Send(CarScannerMaui.Common.MessagingService.MessageReason.SensorsChanged);
    }
}

/// <summary>An item the formula picker inserts.</summary>
public sealed record VarItem(string Variable)
{
    public override string ToString() => Variable;
}

/// <summary>Hex text and bytes, as the editor converts them.</summary>
public static class OBD2Functions
{
    public static byte[] StringToByte(string? hex)
    {
        var text = new string((hex ?? "").Where(Uri.IsHexDigit).ToArray());
        if (text.Length % 2 == 1)
            text = text[..^1];
        return Convert.FromHexString(text);
    }

    public static string ByteArrayToHex(byte[]? data) =>
        data == null ? "" : ElmReply.Hex(data);
}

public static class CustomPidTextExtensions
{
    /// <summary>Text for the test result line ("-" for none).</summary>
    public static string FormatOut(this string? text) => string.IsNullOrWhiteSpace(text) ? "-" : text.Trim();

    /// <summary>The sensor the editor tests (before Apply it is not yet one of the car's sensors).</summary>
    internal static CustomPID? Tested { get; set; }

    /// <summary>A reply of the PID: the answering ECU, the data bytes and the custom sensor's value from them (the tested sensor's first).</summary>
    public static string FormatResult(this string pid, string header, byte[] data)
    {
        var sensor = PIDsLocator.CustomPIDs.Append(Tested).LastOrDefault(p => p?.Request.Length > 2 && p.Request[2..].StartsWith(pid, StringComparison.OrdinalIgnoreCase));
        var value = sensor?.FormatValue();
        return $"[{header.FormatOut()}] [{OBD2Functions.ByteArrayToHex(data)}]" + (string.IsNullOrEmpty(value) ? "" : " = " + value);
    }
}
