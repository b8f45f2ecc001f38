/*
 * Lets the user edit a CustomPID passed in through the navigation query under the key "PID", and
 * shows the result of testing it on a label. Every handler returns early while no PID has been
 * set, so the query must be applied before any editing or testing. Property changes parse the raw
 * and write-raw hex strings into byte arrays and make both formulas upper case. Request callbacks
 * may arrive on any thread; they write the label directly on the main thread and otherwise post
 * the update to it.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class CustomPIDEditor : ContentPagePlus, IQueryAttributable
{
    public CustomPIDEditor()
    {
        InitializeComponent();
    }

    #region QueryAttributable

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        foreach (var q in query)
        {
            // Other keys are ignored; the cast throws if the "PID" value is not a CustomPID.
            if (q.Key == "PID")
            {
                PID = (CustomPID)q.Value;
            }
        }
    }

    #endregion QueryAttributable

    #region Elements

    CustomPID? _pid;
    OBDRequest? mainRequest;

    public CustomPID PID { set => _pid = value; }

    #endregion Elements

    private void BtnInsertPidInFormula_Clicked_Tapped(object sender, EventArgs e)
    {
        if (PIDFormulaVars.SelectedItem is not VarItem item || _pid == null) return;

        // The old length is where the variable will start, so after appending, the selection
        // covers exactly the inserted text: formula "A+" with variable "B" gives cursor 2 and
        // selection length 1.
        int start = _pid.Formula.Length;

        _pid.Formula += item.Variable;

        PIDSFormula.Focus();
        PIDSFormula.CursorPosition = start;
        PIDSFormula.SelectionLength = item.Variable.Length;
    }

    private void btnUnitsOverride_Tapped(object sender, EventArgs e)
    {
        // The override is only cycled for the ANALYSIS decoder.
        if (_pid is null || _pid.Decoder != CustomPIDDecoder.ANALYSIS) return;

        // Each tap steps "" to P, B, T, V and back to ""; any other stored value is left
        // unchanged.
        switch (_pid.ExtraGroup[CustomPID.ExtraType.ANALYSIS_AutoUnitsOverride])
        {
            case "":
                _pid.ExtraGroup[CustomPID.ExtraType.ANALYSIS_AutoUnitsOverride] = "P";
                break;
            case "P":
                _pid.ExtraGroup[CustomPID.ExtraType.ANALYSIS_AutoUnitsOverride] = "B";
                break;
            case "B":
                _pid.ExtraGroup[CustomPID.ExtraType.ANALYSIS_AutoUnitsOverride] = "T";
                break;
            case "T":
                _pid.ExtraGroup[CustomPID.ExtraType.ANALYSIS_AutoUnitsOverride] = "V";
                break;
            case "V":
                _pid.ExtraGroup[CustomPID.ExtraType.ANALYSIS_AutoUnitsOverride] = "";
                break;
        }
    }

    private void btnTestPid_Tapped(object sender, EventArgs e)
    {
        test_pid();
    }

    private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (_pid is null) return;
            switch (e.PropertyName)
            {
                case "Raw":
                    // The hex text is parsed into bytes, so Raw follows whatever the user typed
                    // into RawString.
                    _pid.Raw = OBD2Functions.StringToByte(_pid.RawString);
                    break;
                case "Formula":
                    // Lowercase letters typed into the formula are stored upper case; WriteFormula
                    // below is handled the same way.
                    _pid.Formula = _pid.Formula.ToUpper();
                    break;

                case "WriteRAW":
                    _pid.WriteRAW = OBD2Functions.StringToByte(_pid.WriteRAWString);
                    break;
                case "WriteFormula":
                    _pid.WriteFormula = _pid.WriteFormula.ToUpper();
                    break;
            }
        });
    }

    private void MainRequest_ResponseReceived(OBDRequest request, string data)
    {
        if (_pid == null) return;

        // On the main thread the label is written directly; otherwise the update is dispatched.
        // The reader hands on the text after the decoded reply: a value shown already stays.
        if (MainThread.IsMainThread)
        {
            if (lbTestResult.Text == "...")
                lbTestResult.Text = $"{App.Localizer.BTResponse_txt} {(string.IsNullOrEmpty(data) ? App.Localizer.NoResponse_txt : data)}";
            return;
        }

        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (lbTestResult.Text == "...")
                lbTestResult.Text = $"{App.Localizer.BTResponse_txt}  {(string.IsNullOrEmpty(data) ? App.Localizer.NoResponse_txt : data)}";
        });
    }

    /// <summary>
    /// A successful decode shows the PID's formatted value; otherwise the label shows the response
    /// header and the hex of the data, each in brackets.
    /// </summary>
    private void MainRequest_ResponseDecoded(OBDRequest request, byte[] data, bool decodeResult, string responseHeader)
    {
        if (_pid == null) return;

        if (MainThread.IsMainThread)
        {
            // Because this handler always overwrites the label, the received handler's "..." check
            // leaves this value in place.
            if (decodeResult)
            {
                lbTestResult.Text = $"{request.Pid.FormatResult(responseHeader, data)}";

                return;
            }
            lbTestResult.Text = "[" + request.ResponseHeader.FormatOut() + "]";
            lbTestResult.Text += "[" + OBD2Functions.ByteArrayToHex(data).FormatOut() + "]";
            return;
        }

        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (decodeResult)
            {
                lbTestResult.Text = $"{request.Pid.FormatResult(responseHeader, data)}";
                return;
            }
            lbTestResult.Text = "[" + request.ResponseHeader.FormatOut() + "]";
            lbTestResult.Text += "[" + OBD2Functions.ByteArrayToHex(data).FormatOut() + "]";
        });
    }

    private void btnApplyVagGroup_Tapped(object sender, EventArgs e)
    {
        // The PID is tested before it is applied to the main device.
        test_pid(true);
        apply_vag_item_to_main_device();
    }
}
