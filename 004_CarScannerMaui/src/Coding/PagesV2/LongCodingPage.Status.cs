using CarScannerMaui.Coding.Models;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>The long coding page's helpers: the option a toggled bit flags, the busy popup, the status line.</summary>
public partial class LongCodingPage
{
    /// <summary>
    /// The option a bit of the transmission coding flags when set: byte 0 bit 0 firmware 1, byte 1
    /// bit 2 six and bit 1 eight cylinders, byte 2 bits 0-2 the torque type, byte 3 bit 5 AWD with
    /// IVECK/DSG and bits 4 and 6 the IVECK variant; a cleared bit of byte 3 is None, any other
    /// cleared or unnamed bit "".
    /// </summary>
    internal static string FlagsIndexToString(byte byteIndex, int bit, bool isChecked)
    {
        if (!isChecked)
            return byteIndex == 3 ? FahrpedalKono_Wippe.None : "";
        return (byteIndex, bit) switch
        {
            (0, 0) => TransmissionFirmwareType.TransmissionFirmware_1,
            (1, 2) => CylinderCount.CylindersCount_6,
            (1, 1) => CylinderCount.CylindersCount_8,
            (2, 0) => TransmissionTorqueType.Transmission_8e2,
            (2, 1) => TransmissionTorqueType.Transmission_6d1,
            (2, 2) => TransmissionTorqueType.Transmission_6e3,
            (3, 5) => FahrpedalKono_Wippe.FahrpedalKonoWippe_AWD_IVECK_DSG,
            (3, 4) or (3, 6) => FahrpedalKono_Wippe.FahrpedalKonoWippe_WithIVECK,
            _ => "",
        };
    }

    /// <summary>Runs the action (from a background task) behind the busy overlay.</summary>
    private async Task InvokePopup(Action action)
    {
        await MainThread.InvokeOnMainThreadAsync(() => scannerBusy.IsVisible = true);
        try
        {
            action();
        }
        finally
        {
            await MainThread.InvokeOnMainThreadAsync(() => scannerBusy.IsVisible = false);
        }
    }

    /// <summary>Shows the outcome of a read or write in the status line (the handlers call it on the UI thread).</summary>
    private Task MarkStatus(bool isSuccess, string message = "")
    {
        var text = Localization.GetTranslation(isSuccess ? "coding_progress_DataAccepted" : "coding_progress_DataRejected");
        lbStatus.Text = string.IsNullOrEmpty(message) ? text : text + ": " + message;
        lbStatus.TextColor = isSuccess ? Colors.LightGreen : Colors.Red;
        return Task.CompletedTask;
    }
}
