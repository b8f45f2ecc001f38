using CarScannerMaui.Coding.DB.Toyota;
using CarScannerMaui.Coding.VAG;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>The Toyota tyre-pressure IDs: the receiver's local identifier 2A (four 4-byte IDs), read with 21 2A and written a wheel at a time with 3B 2A n.</summary>
public partial class ToyotaTPMS2APage
{
    private static readonly string[] Wheels = ["FL", "FR", "RL", "RR"];

    /// <summary>Reads the IDs; the text ("FL 1A2B3C01" per line) goes to the callback on the UI thread. False when the unit gave no valid reply.</summary>
    private async Task<bool> LoadTPMSValue(Action<string> show, CancellationToken token)
    {
        var reply = await TyrePressureUnit.SendAsync("21" + ToyotaTPMS.LocalId.ToString("X2"), token);
        if (reply.Length != 18 || reply[0] != 0x61 || reply[1] != ToyotaTPMS.LocalId)
            return false;
        var text = string.Join("\n", Wheels.Select((w, i) => w + " " + Convert.ToHexString(reply, 2 + 4 * i, 4)));
        OnUi(() =>
        {
            show(text);
            entryNewValue.Text ??= string.Join(" ", Enumerable.Range(0, 4).Select(i => Convert.ToHexString(reply, 2 + 4 * i, 4)));
        });
        await MarkStatus(true);
        return true;
    }

    /// <summary>Writes the four IDs typed in the entry and reads them back; false when the input is not four IDs or the unit does not hold them after.</summary>
    private async Task<bool> SetTPMSValue(CancellationToken token)
    {
        var hex = (entryNewValue.Text ?? "").Replace(" ", "").Replace(",", "");
        if (hex.Length != 32 || !hex.All(Uri.IsHexDigit))
            return false;
        var lid = ToyotaTPMS.LocalId.ToString("X2");
        // One wheel's record per request (3B 2A n id), so each request fits a single CAN frame.
        for (int i = 0; i < 4; i++)
        {
            var reply = await TyrePressureUnit.SendAsync("3B" + lid + (i + 1).ToString("X2") + hex.Substring(8 * i, 8), token);
            if (reply.Length < 2 || reply[0] != 0x7B)
                return false;
        }
        var back = await TyrePressureUnit.SendAsync("21" + lid, token);
        if (back.Length != 18 || !Convert.ToHexString(back, 2, 16).Equals(hex, StringComparison.OrdinalIgnoreCase))
            return false;
        await LoadTPMSValue(text => LabelMainTest.Text = text, token);
        return true;
    }

    private Task MarkStatus(bool isSuccess)
    {
        OnUi(() =>
        {
            lbStatus.Text = Localization.GetTranslation(isSuccess ? "coding_progress_DataAccepted" : "coding_progress_DataRejected");
            lbStatus.TextColor = isSuccess ? Colors.LightGreen : Colors.Red;
        });
        return Task.CompletedTask;
    }

    /// <summary>The first read runs on a background task; views are changed on the UI thread.</summary>
    private static void OnUi(Action action)
    {
        if (MainThread.IsMainThread)
            action();
        else
            MainThread.BeginInvokeOnMainThread(action);
    }
}
