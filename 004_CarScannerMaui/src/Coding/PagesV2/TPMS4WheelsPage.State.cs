using CarScannerMaui.Coding.VAG;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>The four wheels' sensor IDs: read from the tyre-pressure receiver, edited, written and read back.</summary>
public partial class TPMS4WheelsPage
{
    private bool hasRead;

    private Entry[] Wheels => [entryFrontLeft, entryFrontRight, entryRearLeft, entryRearRight];

    /// <summary>Writing is offered only once the IDs were read.</summary>
    private void UpdateVisibility()
    {
        btnSaveNewValue.IsVisible = hasRead;
    }

    private async Task UpdateState()
    {
        // One 5-second budget covers all four reads together.
        using var cts = new CancellationTokenSource(5000);
        var ids = await ReadIds(cts.Token);
        // Saving is offered only when all four IDs came back.
        hasRead = ids != null;
        if (ids != null)
        {
            for (int i = 0; i < 4; i++)
                Wheels[i].Text = Convert.ToHexString(ids[i]);
        }
        ShowActivity(Localization.GetTranslation(hasRead ? "coding_progress_DataAccepted" : "coding_progress_DataRejected"));
        UpdateVisibility();
    }

    /// <summary>Writes every wheel's ID, then reads them back; success only when the unit holds what was typed.</summary>
    private async Task SaveState()
    {
        var ids = Wheels.Select(w => TyrePressureUnit.ParseId(w.Text)).ToArray();
        // Nothing is written unless all four entries parse.
        if (ids.Any(id => id == null))
        {
            ShowActivity(Localization.GetTranslation("coding_WrongInputFormatText"));
            return;
        }
        // One 10-second budget covers the four writes and the read-back.
        using var cts = new CancellationTokenSource(10000);
        bool ok = true;
        for (int i = 0; i < 4 && ok; i++)
        {
            // Wheel i's DID is FirstWheelDid + i as four hex digits. For example, with 0x2000,
            // wheel 2 is "2002".
            var did = (TyrePressureUnit.FirstWheelDid + i).ToString("X4");
            var reply = await TyrePressureUnit.SendAsync("2E" + did + Convert.ToHexString(ids[i]!), cts.Token);
            // A positive reply starts with 6E and the echoed DID. Any other reply stops the
            // remaining writes.
            ok = reply.Length >= 3 && Convert.ToHexString(reply[..3]) == "6E" + did;
        }
        var back = ok ? await ReadIds(cts.Token) : null;
        ok = back != null && back.Zip(ids).All(p => p.First.SequenceEqual(p.Second!));
        ShowActivity(Localization.GetTranslation(ok ? "coding_progress_DataAccepted" : "coding_progress_DataRejected"));
    }

    private static async Task<byte[][]?> ReadIds(CancellationToken token)
    {
        var ids = new byte[4][];
        for (int i = 0; i < 4; i++)
        {
            var did = (TyrePressureUnit.FirstWheelDid + i).ToString("X4");
            var reply = await TyrePressureUnit.SendAsync("22" + did, token);
            // A reply must be exactly 7 bytes: 62, two DID bytes and a 4-byte ID. Anything else
            // fails the whole read.
            if (reply.Length != 7 || Convert.ToHexString(reply[..3]) != "62" + did)
                return null;
            ids[i] = reply[3..];
        }
        return ids;
    }
}
