/*
 * Shows one ECU coding value as hex and lets the user edit it and write it back.
 * ApplyQueryAttributes builds the model from the "item" and "ecu" navigation JSON and binds the
 * page to it. The binary entries, hex entries and full-value editor pass edits into that model, on
 * completion or on losing focus. Reading opens an SSMP connection, loads the current value and
 * then offers the save button. Saving works out the write and target addresses from the current
 * value's read address, writes the edited value, stores it as current and brings back the read
 * button.
 */
using CarScannerMaui.Coding;
using CarScannerMaui.Common.Services.Popups;
using CommunityToolkit.Maui.Views;
using System.Diagnostics;
using static CarScannerMaui.Common.Services.Logging.AppLogger;

namespace CarScannerMaui.Coding.PagesV2;

public partial class CodingWithHexInput : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Stays unassigned until ApplyQueryAttributes parses an item, so the entry handlers check it
    /// for null before use.
    /// </summary>
    internal HexCodingModel Model { get; private set; } = null!;

    public CodingWithHexInput()
    {
        InitializeComponent();
    }

    public void ApplyQueryAttributes(IDictionary<string,object> query)
    {
        // Indexing needs an "item" key in the query, and a null string skips parsing.
        var parameter = query["item"].ToString();
        var item = parameter == null ? null : HexBasedStudCoding.ParseFromJson(parameter);
        if (item == null)
        {
            // On a failed parse the page only alerts and returns, leaving Model and BindingContext
            // unset.
            App.Current?.CurrentPage?.DisplayAlert(CarScannerMaui.Resources.Strings.AppResources.ErrorText, CarScannerMaui.Resources.Strings.AppResources.NoElementFoundText, CarScannerMaui.Resources.Strings.AppResources.CancelText);
            return;
        }
        var ecu = query["ecu"].ToString();
        // Without "ecu" JSON the model is built with a null ECU entry.
        HexStudEntry? myEcu = ecu == null ? null : Json.Deserialize<HexStudEntry>(ecu);
        Model = new HexCodingModel(item.ReadAddress, myEcu, item);
        BindingContext = Model;
        switchCustomAddress.IsToggled = Model.MyCodingItem.UseCustomAddress;
        if(Model.MyCodingItem.UseCustomAddress)
        {
            // The custom addresses are shown with a "0x" prefix in front of their hex text.
            entryCustomReadAddress.Text = "0x" + Model.MyCodingItem.ReadAddress.String;
            entryCustomWriteAddress.Text = "0x" + Model.MyCodingItem.WriteAddress.String;
        }
    }

    private void BinEntry_Completed(object sender, EventArgs e)
    {
        Debug.WriteLine("SENDER: " + sender.ToString() + "");
        ByteObject? v = null;

        // An entry left empty or holding no binary byte ("2", nine digits) changes nothing.
        if(sender is Entry entry && !string.IsNullOrWhiteSpace(entry.Text))
        {
            try { v = new ByteObject(entry.Text); }
            catch (Exception ex) when (ex is FormatException or OverflowException) { }
        }
        if(v is not null && Model != null)
        {
            // A rejected bit value is only logged, and the entry keeps the text the user typed.
            if (!Model.SetNewBinValue(v))
            {
                Debug.WriteLine("FALSE: " + Model.CurrentValue?.String);
            }
        }
    }

    private void HexEntry_Completed(object sender, EventArgs e)
    {
        Debug.WriteLine("SENDER: " + sender.ToString() + "");
        ByteObject? v = null;

        if (sender is Entry entry && !string.IsNullOrWhiteSpace(entry.Text))
            v = new HexByte(entry.Text);
        if(v is not null && Model != null)
        {
            if (!Model.SetNewHexValue(v))
            {
                Debug.WriteLine("FALSE: " + Model.CurrentValue?.String);
            }
        }
    }

    private async void BtnUpdateState_Clicked(object sender, EventArgs e)
    {
        if (SSMP.Instance == null)
            SSMP.CreateNew();
        try
        {
            editorHex.Text="Reading ECU...";
            editorHex.TextColor=Colors.White;
            // The connection is opened again before each read, and the model is passed in so the
            // read result is stored on it.
            await SSMP.Instance!.OpenConnection(Model.MyECU);
            await SSMP.Instance.ReadCurrentValue(Model, Model.MyECU);
            editorHex.Text = " ";
            // The save button appears only after a successful read; on failure the read button
            // stays visible.
            btnSaveNewValue.IsVisible = true;
            btnUpdateState.IsVisible = false;
        }
        catch(Exception ex)
        {
            Error("HexCodingPage","(btnUpdateState_clicked)",ex);
            AlertActions.ShowLocalizedAlert("Error", ex.Message + "\r\n" + ex.StackTrace, "CancelText");
            return;
        }
    }

    private void FullHexEditor_Completed(object sender, EventArgs e)
    {
        if (Model == null)
            return;
        // Any InputView works as the sender, so both Editor and Entry can be used, and its text
        // goes to the model to be checked.
        if (!Model.SetNewHexFullValue((sender as InputView)?.Text))
        {
            Error("ERR13a", "Checksum verification failed");
            Debug.WriteLine("CHECKSUM FALSE: " + Model.CurrentValue?.String);
        }
    }

    private void FullHexEditor_Unfocused(object sender, FocusEventArgs e)
    {
        // Leaving the field runs the same check as pressing Enter, so moving to another field also
        // commits the edit.
        FullHexEditor_Completed(sender, EventArgs.Empty);
    }

    private void BinEntry_Unfocused(object sender, FocusEventArgs e)
    {
        BinEntry_Completed(sender, EventArgs.Empty);
    }

    private void HexEntry_Unfocused(object sender, FocusEventArgs e)
    {
        HexEntry_Completed(sender, EventArgs.Empty);
    }

    private async void btnSaveState_Clicked(object sender, EventArgs e)
    {
        if (SSMP.Instance == null)
            SSMP.CreateNew();
        try
        {
            HexObject newData = Model!.GetNewValue();

            HexObject? data = Model.CurrentValue!;
            // If the read address is below 0x100000 and no custom address is set, target and write
            // become the read address, e.g. 0x000F20 for both. If custom addresses are set, they
            // stay as they are. At or above the limit, e.g. 0x1234AB, the target is fixed at
            // 0x100000 and the write address is 0x1234AB.
            if (data.ReadAddress.Value<0x100000)
            {
                if (!Model.MyCodingItem.UseCustomAddress)
                {
                    Model.MyCodingItem.TargetAddress = data.ReadAddress.Value;
                    Model.MyCodingItem.WriteAddress = data.ReadAddress.Value;
                } else { 
                    Model.MyCodingItem.TargetAddress = Model.MyCodingItem.TargetAddress;
                    Model.MyCodingItem.WriteAddress = Model.MyCodingItem.WriteAddress;
                }
            } 
            else
            {
                Model.MyCodingItem.TargetAddress = 0x100000;
                Model.MyCodingItem.WriteAddress = data.ReadAddress.Value;
            }
            await SSMP.Instance!.OpenConnection(Model.MyECU);
            // The edited value (with its checksum) is written, and is the current value from then on.
            int replyCode=await SSMP.Instance!.WriteCurrentValue(newData, Model.MyECU, Model.MyCodingItem);
            // The written value becomes the current value without reading it back from the ECU.
            data = Model.CurrentValue = newData;
            editorHex.Text = data.String.ToUpper().Replace(" ", "");
            editorHex.TextColor = Colors.LightGreen;
            AlertActions.ShowLocalizedAlert("Update (Code: " + replyCode + ")", "Update succesfull. Currentvalue is: " + Model.CurrentValue!.String, "CancelText");
            // Stores the value in upper case with spaces removed, e.g. "0a 1b" becomes "0A1B",
            // before the editor is cleared.
            Model.MyCodingItem!.LastValue = editorHex.Text;
            editorHex.Text = " ";
            btnUpdateState.IsVisible = true;
            btnSaveNewValue.IsVisible = false;
        }
        catch(Exception ex)
        {
            Error("HexCodingPage","(btnUpdateState_clicked)",ex);
            AlertActions.ShowLocalizedAlert("Error", ex.Message + "\r\n" + ex.StackTrace, "CancelText");
            return;
        }
    }

    private void page_Loaded(object sender, EventArgs e)
    {
    }

    private void Entry_Completed(object sender, EventArgs e)
    {
        try
        {
            // When the model accepts the entry, the editor shows the whole current value.
            if (Model.ReadValue(sender as Entry))
            {
                if (Model.CurrentValue != null)
                {
                    editorHex.Text = Model.CurrentValue.String;
                }
                else
                {
                    Debug.WriteLine("CurrentValue NULL");
                }
            }
            else
            {
                Debug.WriteLine("FALSE: " + Model.CurrentValue.String);
            }
        }
        catch(Exception ex)
        {
            // A failure is logged, then shown in an alert with its stack trace.
            Error("HexCodingPage","(Entry_Completed)",ex);
            AlertActions.ShowLocalizedAlert("Error", ex.Message + "\r\n" + ex.StackTrace, "CancelText");
            return;
        }
    }
}
