/*
 * Reads and writes a coding value for one unit, and has three buttons that queue a login request
 * followed by fixed commands. Navigation passes the unit and a LongCodingModel through
 * ApplyQueryAttributes, and the buttons that use Model need that call first. page_Loaded attaches
 * callbacks to the txtValue byte objects. Toggling a bit then keeps related bits consistent, and a
 * byte's value selects the matching picker entry. Reading sends 22 plus the address and loads a
 * checked reply into txtValue. Saving sends 2E plus the address and value, then the login request,
 * waiting on each by polling a flag every 50 ms under a 5000 ms timeout.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CarScannerMaui.Base;
using CarScannerMaui.Coding;
using CarScannerMaui.Coding.Models;
using CarScannerMaui.Coding.PagesV2.Models;
using CarScannerMaui.Coding.PagesV2.ViewModels;
using CarScannerMaui.Coding.UI;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.Services;
using static CarScannerMaui.Resources.Languages;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Coding.PagesV2;

public partial class LongCodingPage : ContentPage, IQueryAttributable
{
    public LongCodingPage()
	{
		InitializeComponent();
        Loaded += page_Loaded;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Both casts throw if the key is missing (KeyNotFoundException) or holds another type
        // (InvalidCastException); nothing here checks for either.
        UnitModel unit = (UnitModel)query["Unit"];
        Model = (LongCodingModel)query["ViewModel"];
        FrameHeaderTitle.Text = unit.Name;

        // Seeds the editor with a fixed starting value before any read; a successful
        // BtnUpdateState_Clicked replaces it.
        txtValue.SetHexStringFromString("0001030000000000000205");
    }


    private void btnResetOnOff_Clicked(object sender, EventArgs e)
    {
        // The password field is parsed as hex, so empty or non-hex text returns before anything is
        // queued. "X4" pads to at least four digits: "1a2" gives "01A2", sending "310201A2".
        if (LoginRequest() is not string hex)
            return;
        // StartNew with an async delegate gives a Task<Task> that is not awaited, so the click
        // handler returns without waiting for the commands.
        Task.Factory.StartNew(async delegate ()
        {
            await InvokePopup(delegate ()
            {
                // The login request is queued first, then the fixed commands in this order; each
                // callback only logs whether data was non-null.
                Model.OBDEngine.AddCmdLow(hex, Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
                Model.OBDEngine.AddCmdLow("015A2B", Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
                Model.OBDEngine.AddCmdLow("015A2C", Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
            });
        });
    }

    /// <summary>
    /// The login request for the password field, or null when the field is empty or not hex.
    /// </summary>
    private string? LoginRequest()
    {
        try
        {
            // Nine or more hex digits overflow Int32 and return null; eight Fs parse as -1, which
            // X4 prints as FFFFFFFF, giving 3102FFFFFFFF.
            return "3102" + Convert.ToInt32(entryPassword.Text, 16).ToString("X4");
        }
        catch (Exception ex) when (ex is FormatException or ArgumentException or OverflowException)
        {
            return null;
        }
    }

    private void btnResetHard_Clicked(object sender, EventArgs e)
    {
        if (LoginRequest() is not string hex)
            return;
        Task.Factory.StartNew(async delegate ()
        {
            await InvokePopup(delegate ()
            {
                // The same sequence as the on/off reset, with 015A2F added at the end.
                Model.OBDEngine.AddCmdLow(hex, Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
                Model.OBDEngine.AddCmdLow("015A2B", Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
                Model.OBDEngine.AddCmdLow("015A2C", Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
                Model.OBDEngine.AddCmdLow("015A2F", Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
            });
        });
    }

    private void btnResetSoft_Clicked(object sender, EventArgs e)
    {
        if (LoginRequest() is not string hex)
            return;
        Task.Factory.StartNew(async delegate ()
        {
            await InvokePopup(delegate ()
            {
                // Unlike the other two reset buttons, this one does not queue 015A2B.
                Model.OBDEngine.AddCmdLow(hex, Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
                Model.OBDEngine.AddCmdLow("015A2C", Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
                Model.OBDEngine.AddCmdLow("015A2F", Guid.NewGuid(), delegate (OBDRequest request, string data)
                {
                    LOGM.Debug($"obd {data != null}");
                });
            });
        });
    }

    /// <summary>
    /// Set only by ApplyQueryAttributes and null until then.
    /// </summary>
    internal LongCodingModel Model { get; private set; }

    private void page_Loaded(object sender, EventArgs e)
    {
        // While the custom-address switch is off, each change to the address bytes is copied into
        // entryCustomAddress; while it is on, the user's text is kept and later parsed by the read
        // and save handlers.
        hexAddress.Value.BytesView = delegate (HexStringObject item, byte[] bytes)
        {
            if (!switchCustomAddress.IsToggled)
            {
                entryCustomAddress.Text = hexAddress.Value.RealValue;
            }
        };

        ByteObject byteIndex = txtValue.GetByteObject(0);
        // Whatever bit changes in byte 0, bit 4 is set or cleared according to whether the flag
        // string now equals TransmissionFirmware_1.
        byteIndex.CheckedChanged = delegate (ByteObject item, bool isChecked)
        {
            if (FlagsIndexToString(0, item.Offset, isChecked).EqualsIgnoreCase(TransmissionFirmwareType.TransmissionFirmware_1))
            {
                txtValue.GetBitObject(0, 4).Checked = true;
                return;
            }
            txtValue.GetBitObject(0, 4).Checked = false;
        };
        // This is the same byte object again; BytesView is a separate callback from
        // CheckedChanged, so both stay attached.
        byteIndex = txtValue.GetByteObject(0);
        byteIndex.BytesView = delegate (ByteObject item, byte[] bytes)
        {
            // HexView is parsed as hex, so byte 00 selects entry 0 and 01 selects entry 1; any
            // other value keeps the current selection.
            switch (Convert.ToByte(item.HexView, 16))
            {
                case byte.MinValue:
                    cbFirmware.SelectedIndex = 0;
                    return;
                case 1:
                    cbFirmware.SelectedIndex = 1;
                    return;
                default:
                    return;
            }
        };

        byteIndex = txtValue.GetByteObject(1);
        // CylindersCount_6 sets bit 2 and CylindersCount_8 sets bit 1, neither clearing the other;
        // any other result clears both.
        byteIndex.CheckedChanged = delegate (ByteObject item, bool isChecked)
        {
            string a = FlagsIndexToString(1, item.Offset, isChecked);
            if (a.EqualsIgnoreCase(CylinderCount.CylindersCount_6))
            {
                txtValue.GetBitObject(1, 2).Checked = true;
                return;
            }
            if (a.EqualsIgnoreCase(CylinderCount.CylindersCount_8))
            {
                txtValue.GetBitObject(1, 1).Checked = true;
                return;
            }
            txtValue.GetBitObject(1, 2).Checked = false;
            txtValue.GetBitObject(1, 1).Checked = false;
        };
        byteIndex.BytesView = delegate (ByteObject item, byte[] bytes)
        {
            // 0 and 4 differ only in the 0x04 bit, as do 1 and 5, so that bit does not change the
            // picker: 05 selects entry 1.
            switch (Convert.ToByte(item.HexView, 16))
            {
                case byte.MinValue:
                case 4:
                    cbCylinderCount.SelectedIndex = 0;
                    return;
                case 1:
                case 5:
                    cbCylinderCount.SelectedIndex = 1;
                    return;
                default:
                    return;
            }
        };

        byteIndex = txtValue.GetByteObject(2);
        byteIndex.CheckedChanged = delegate (ByteObject item, bool isChecked)
        {
            // Each known type checks exactly one of bits 0 to 2 of byte 2 and clears the other
            // two; an unknown result clears all three.
            switch (FlagsIndexToString(2, item.Offset, isChecked))
            {
                case TransmissionTorqueType.Transmission_8e2:
                    txtValue.GetBitObject(2, 0).Checked = true;
                    txtValue.GetBitObject(2, 1).Checked = false;
                    txtValue.GetBitObject(2, 2).Checked = false;
                    return;
                case TransmissionTorqueType.Transmission_6d1:
                    txtValue.GetBitObject(2, 1).Checked = true;
                    txtValue.GetBitObject(2, 0).Checked = false;
                    txtValue.GetBitObject(2, 2).Checked = false;
                    return;
                case TransmissionTorqueType.Transmission_6e3:
                    txtValue.GetBitObject(2, 2).Checked = true;
                    txtValue.GetBitObject(2, 0).Checked = false;
                    txtValue.GetBitObject(2, 1).Checked = false;
                    return;
                default:
                    txtValue.GetBitObject(2, 2).Checked = false;
                    txtValue.GetBitObject(2, 0).Checked = false;
                    txtValue.GetBitObject(2, 1).Checked = false;
                    return;
            }
        };
        byteIndex.BytesView = delegate (ByteObject item, byte[] bytes)
        {
            // 00, 01 and 02 map to entries 0, 1 and 2; a value such as 03 leaves the picker
            // unchanged.
            switch (Convert.ToByte(item.HexView, 16))
            {
                case byte.MinValue:
                    cbTransmissionTorqueType.SelectedIndex = 0;
                    return;
                case 2:
                    cbTransmissionTorqueType.SelectedIndex = 2;
                    return;
                case 1:
                    cbTransmissionTorqueType.SelectedIndex = 1;
                    return;
                default:
                    return;
            }
        };
        byteIndex = txtValue.GetByteObject(3);
        byteIndex.CheckedChanged = delegate (ByteObject item, bool isChecked)
        {
            // Bit 5 of byte 0 is read before any case writes it, so the WithIVECK branch sees its
            // state from before this event.
            bool @checked = txtValue.GetByteObject(0).GetBitObject(5).Checked;
            switch (FlagsIndexToString(3, item.Offset, isChecked))
            {
                // Each case sets at most one of bits 4 to 6 of byte 3 while SkipBitCheckEvent is
                // raised, and lowers the flag again. Only then does it write bit 5 of byte 0,
                // which ends up set only for AWD_IVECK_DSG.
                case FahrpedalKono_Wippe.None:
                    txtValue.GetByteObject(3).SkipBitCheckEvent = true;
                    txtValue.SetBit(3, 4, false);
                    txtValue.SetBit(3, 5, false);
                    txtValue.SetBit(3, 6, false);
                    txtValue.GetByteObject(3).SkipBitCheckEvent = false;
                    txtValue.SetBit(0, 5, false);
                    return;
                case FahrpedalKono_Wippe.FahrpedalKonoWippe_AWD_IVECK_DSG:
                    txtValue.GetByteObject(3).SkipBitCheckEvent = true;
                    txtValue.SetBit(3, 5, true);
                    txtValue.SetBit(3, 4, false);
                    txtValue.SetBit(3, 6, false);
                    txtValue.GetByteObject(3).SkipBitCheckEvent = false;
                    txtValue.SetBit(0, 5, true);
                    return;
                case FahrpedalKono_Wippe.FahrpedalKonoWippe_WithIVECK:
                    // If byte 0 bit 5 was already set, this choice uses bit 6 of byte 3, otherwise
                    // bit 4; both branches clear byte 0 bit 5.
                    if (@checked)
                    {
                        txtValue.GetByteObject(3).SkipBitCheckEvent = true;
                        txtValue.SetBit(3, 6, true);
                        txtValue.SetBit(3, 4, false);
                        txtValue.SetBit(3, 5, false);
                        txtValue.GetByteObject(3).SkipBitCheckEvent = false;
                        txtValue.SetBit(0, 5, false);
                        return;
                    }
                    txtValue.GetByteObject(3).SkipBitCheckEvent = true;
                    txtValue.SetBit(3, 4, true);
                    txtValue.SetBit(3, 5, false);
                    txtValue.SetBit(3, 6, false);
                    txtValue.GetByteObject(3).SkipBitCheckEvent = false;
                    txtValue.SetBit(0, 5, false);
                    return;
                default:
                    return;
            }
        };

        byteIndex.BytesView = delegate (ByteObject item, byte[] bytes)
        {
            // Compared as whole bytes: 0x70 gives entry 0, 0x30 entry 1, 0x20 entry 2 and 0x10
            // entry 3, so any other bits set in byte 3 leave the picker unchanged.
            switch (Convert.ToByte(item.HexView, 16))
            {
                case 112:
                    cbFahrpedalKonoWippe.SelectedIndex = 0;
                    return;
                case 48:
                    cbFahrpedalKonoWippe.SelectedIndex = 1;
                    return;
                case 32:
                    cbFahrpedalKonoWippe.SelectedIndex = 2;
                    return;
                case 16:
                    cbFahrpedalKonoWippe.SelectedIndex = 3;
                    return;
                default:
                    return;
            }
        };
    }

    private async void BtnUpdateState_Clicked(object sender, EventArgs e)
    {
        if (switchCustomAddress.IsToggled)
        {
            // The custom address is parsed as decimal, not hex, and BitConverter yields four bytes
            // in machine order: on a little-endian device 300 becomes 2C 01 00 00. Text that is
            // not an int falls back to FFFF.
            if (int.TryParse(entryCustomAddress.Text, out var value))
            {
                hexAddress.Value.Bytes = BitConverter.GetBytes(value);
            }
            else
            {
                hexAddress.Value.SetString("FFFF");
            }
        }

		using CancellationTokenSource cts = new CancellationTokenSource(5000);
		// done is set by the reply handler or by the continuation once HandleData's task ends;
		// data stays empty if no reply arrives.
		bool done = false;
	    string data = string.Empty;
		await ScannerHelper.Instance.ScanService.LowCommManager.SendRequestAsync(new OBDRequest
		{
			RequestCode = "22" + hexAddress.Value.HexView
		}).HandleData(delegate (OBDRequest request, string reply)
		{
            done = true;
			data = reply;
		}, cts.Token).ContinueWith(delegate
		{
            done = true;
        });
		// Polls every 50 ms; once the 5000 ms token cancels, the code goes on with whatever data
		// holds.
		while (!done && !cts.IsCancellationRequested)
		{
			await Task.Delay(50);
		}

		string b = data.Clean();
		LOGM.Debug("data " + data);
		// An empty reply or NR marks failure and fills the editor with FF bytes, replacing the
		// previous value.
		if (data.IsNullOrEmpty() || data.Trim() == "NR")
		{
			await MarkStatus(isSuccess: false);
            txtValue.SetHexStringFromString("FFFFFFFFFFFFFFFFFFFFFFFF");
            return;
		}
		// If Clean changes the reply beyond letter case, the read fails, but the editor keeps its
		// previous value.
		if (!data.EqualsIgnoreCase(b))
		{
			await MarkStatus(isSuccess: false);
			return;
		}
		// The first character is dropped and exactly 41 must remain; any other length fails and
		// fills the editor with FF bytes.
		data = data[1..];
		if (data.Length != 41)
		{
			await MarkStatus(isSuccess: false);
            txtValue.SetHexStringFromString("FFFFFFFFFFFFFFFFFFFFFFFF");
            return;
		}
		txtValue.SetHexStringFromString(data);
	}

    private async void Entry_Completed(object sender, EventArgs e)
    {
        // BtnUpdateState_Clicked is async void and not awaited, so the log line below runs while
        // the read may still be pending.
        BtnUpdateState_Clicked(sender, e);

        LOGM.Debug("Entry_Completed");
    }

    private async void FullHexEditor_Completed(object sender, EventArgs e)
    {
        // Points the hex view back at txtValue when the full editor completes; the Unfocused
        // handler below does the same.
        txtHexView.BindingContext = txtValue;
        LOGM.Debug("FullHexEditor_Completed");
    }

    private async void FullHexEditor_Unfocused(object sender, FocusEventArgs e)
    {
        txtHexView.BindingContext = txtValue;
        LOGM.Debug("FullHexEditor_Unfocused");
    }

    private async void BinEntry_Unfocused(object sender, FocusEventArgs e)
    {
        if (sender is not GridHexView hexView)
        {
            return;
        }

        // The binary text is parsed base 2 and reduced modulo 16, keeping its low four bits:
        // 10110101 is 181, and 181 % 16 = 5, written as 05 into the byte at the same offset.
        LOGM.Debug((Convert.ToByte(hexView.HexView, 2) % 16).ToString("X2"));
        txtHexView.GetByteObject(hexView.Offset).SetHexString((Convert.ToByte(hexView.HexView, 2) % 16).ToString("X2"));
    }

    private async void BinEntry_Completed(object sender, EventArgs e)
    {
        if (sender is not GridHexView view)
        {
            return;
        }

        int index = view.Offset;
        // Reads the bit object at view.Offset of byte 1 and writes its low four bits back into
        // byte 1 as two hex digits.
        LOGM.Debug((Convert.ToByte(txtHexView.GetByteObject(1).GetBitObject(index).HexView, 2) % 16).ToString("X2"));
        index = view.Offset;
        txtHexView.GetByteObject(1).SetHexString((Convert.ToByte(txtHexView.GetByteObject(1).GetBitObject(index).HexView, 2) % 16).ToString("X2"));
    }

    private async void HexEntry_Unfocused(object sender, FocusEventArgs e)
    {
        if (sender is not GridHexView hexView)
        {
            return;
        }

        LOGM.Debug(hexView.HexView);
        // Copies the edited hex text into the byte at the same offset of txtHexView.
        txtHexView.GetByteObject(hexView.Offset).SetHexString(hexView.HexView);
    }

    private async void HexEntry_Completed(object sender, EventArgs e)
    {
        if (sender is not GridHexView view)
        {
            return;
        }

        int index = view.Offset;
        LOGM.Debug(txtHexView.GetByteObject(index).HexView);
        index = view.Offset;
        // Writes the byte's own HexView back into it through SetHexString.
        txtHexView.GetByteObject(index).SetHexString(txtHexView.GetByteObject(index).HexView);
    }

    private async void btnSaveState_Clicked(object sender, EventArgs e)
    {
        if (switchCustomAddress.IsToggled)
        {
            if (int.TryParse(entryCustomAddress.Text, out var value))
            {
                hexAddress.Value.Bytes = BitConverter.GetBytes(value);
            }
            else
            {
                hexAddress.Value.SetString("FFFF");
            }
        }

        // The write request is 2E, the address bytes and the whole value, built after any custom
        // address has been applied.
        string data = "2E" + hexAddress.Value.HexView + txtValue.HexView;
        // A bad password returns here, before anything is written or the busy state is raised.
        if (LoginRequest() is not string hex)
            return;

		using CancellationTokenSource cts = new CancellationTokenSource(5000);
		using CancellationTokenSource cts2 = new CancellationTokenSource(5000);
        // After WriteStarted, both the early failure return and the normal end raise
        // WriteFinished.
        await scannerBusy.RaiseOperationStateChangedAsync(Model, OperationState.WriteStarted, null, cts.Token);
        
		bool done = false;
		string text = string.Empty;
		string text1 = string.Empty;

        await ScannerHelper.Instance.ScanService.LowCommManager.SendRequestAsync(new OBDRequest
        {
            RequestCode = data
        }).HandleData(delegate (OBDRequest request, string reply)
		{
            // The comparison is only logged; success is decided after the wait by
            // IsPositiveResponseCode.
            LOGM.Debug($"task 0 done {reply.Clean() == data}");
            text = reply;
        }, cts.Token).ContinueWith(delegate
		{
            done = true;
		});
		while (!done && !cts.IsCancellationRequested)
        {
            await Task.Delay(50);
        }

        // Any result other than true stops here, before the login request is sent.
        if (OBDStringHelper.IsPositiveResponseCode(text.Clean(), data) != true)
		{
            await MarkStatus(isSuccess: false);
            await scannerBusy.RaiseOperationStateChangedAsync(Model, OperationState.WriteFinished, null, cts.Token);
            return;
		}

        // The write stage left done true, so it is cleared before waiting on the login.
        done = false;
        await Model.OBDEngine.SendRequestToDevice(new OBDRequest
        {
            RequestCode = hex,
            BeforeSend = async (request) =>
            {
                // BeforeSend waits 1000 ms before the login goes out; it logs the same text as the
                // reply handler.
                LOGM.Debug("task 1 done");
                await Task.Delay(1000);
            }
        }).HandleData(delegate (OBDRequest request, string reply)
		{
            LOGM.Debug("task 1 done");
			text1 = reply;
        }, cts2.Token).ContinueWith(delegate
        {
            done = true;
        });

        // cts2 started counting when it was created, not when the login was sent, so the write,
        // the 1000 ms delay and the login reply share one 5000 ms window.
        while (!done && !cts2.IsCancellationRequested)
        {
            await Task.Delay(50);
        }

        // Only the login's positive reply counts as success; no reply (NR, or none before the
        // timeout) or a negative one is a failure.
        bool loggedIn = OBDStringHelper.IsPositiveResponseCode(text1.Clean(), hex) == true;
        // The req_not_pos message is passed only on failure.
        await MarkStatus(loggedIn, loggedIn ? string.Empty : Strings.req_not_pos);
        await scannerBusy.RaiseOperationStateChangedAsync(Model, OperationState.WriteFinished, null, cts2.Token);
        LOGM.Debug("task 2 done");
    }
}
