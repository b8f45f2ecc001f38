/*
 * Edits a custom coding template: its adaptation options, their value types and translations, and
 * the shared translation list. ApplyQueryAttributes takes a guid, switches Scanner to that custom
 * coding and keeps it in Coding. Leaving the page saves Coding, so that query must have been
 * applied first. Option handlers change the selected MQBAdaptationOption and then select it again
 * to redraw the detail lists. Translation handlers edit Scanner.CustomCoding.Template.Translations
 * and, on Maui_v5, keep two grid rows per translation. The generator buttons build ScannerProfile
 * entries and put them into TemplateLibrary.Templates, replacing any entry with the same
 * TemplateName.
 */
using CarScannerMaui.Coding;
using CarScannerMaui.OBD2.PIDS;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class CustomCodingEditor : IQueryAttributable
{
	public CustomCodingEditor()
	{
		InitializeComponent();

        // lvOptions_SelectionChanged converts between SelectedIndex and AdaptationValueTypes. That
        // matches only while the enum values run 0, 1, 2 in order with no gaps.
        pickerType.Items.Clear();
        foreach (var item in Enum.GetValues(typeof(AdaptationValueTypes)))
        {
            pickerType.Items.Add(item.ToString());
        }

        // Rows are cleared for every version, but columns and rows are added only on Maui_v5: two
        // equal star columns and two auto rows.
        gridTranslations.RowDefinitions.Clear();
        if (Scanner.GetVersion() == ScannerVersion.Maui_v5)
        {
            var colDef = new ColumnDefinition();
            colDef.Width = new GridLength(1, GridUnitType.Star);
            gridTranslations.ColumnDefinitions.Add(colDef);

            colDef = new ColumnDefinition();
            colDef.Width = new GridLength(1, GridUnitType.Star);
            gridTranslations.ColumnDefinitions.Add(colDef);

            RowDefinition rowDef = new RowDefinition();
            rowDef.Height = new GridLength(1, GridUnitType.Auto);
            gridTranslations.RowDefinitions.Add(rowDef);

            rowDef = new RowDefinition();
            rowDef.Height = new GridLength(1, GridUnitType.Auto);
            gridTranslations.RowDefinitions.Add(rowDef);
        }

        // On Maui_v5 the options grid gets one star column and two auto rows.
        if (Scanner.GetVersion() == ScannerVersion.Maui_v5)
        {
            var colDef = new ColumnDefinition();
            colDef.Width = new GridLength(1, GridUnitType.Star);
            gridOptions.ColumnDefinitions.Add(colDef);

            RowDefinition rowDef = new RowDefinition();
            rowDef.Height = new GridLength(1, GridUnitType.Auto);
            gridOptions.RowDefinitions.Add(rowDef);
            rowDef = new RowDefinition();
            rowDef.Height = new GridLength(1, GridUnitType.Auto);
            gridOptions.RowDefinitions.Add(rowDef);
        }

        // The options grid starts disabled.
        gridOptions.IsEnabled = false;
    }

    /// <summary>
    /// Set only by ApplyQueryAttributes, and saved by SaveOnExit when the page is left.
    /// </summary>
    public CustomizableCodingTemplate Coding
    {
        get; private set;
    }

    private void SaveOnExit()
    {
        this.Coding.Save();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);

        // Runs after the base call on every navigation away from this page, so each departure
        // writes Coding.
        SaveOnExit();
    }

    private void lvOptions_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Handlers set SelectedItem to null before selecting again. This return ignores that step
        // and leaves the panels as they are.
        if (lvOptions.SelectedItem == null) return;

        var option = (MQBAdaptationOption)lvOptions.SelectedItem;

        lvOptionTranslations.ItemsSource = option.Options;

        // The picker index is the option's value type as an integer. For example, a value type of
        // 2 selects the third picker entry.
        pickerType.SelectedIndex = (int)option.ValueType;

        // Both panels are hidden first, and at most one is shown again. Value types other than
        // Select, SelectReadOnly and Double show neither.
        InputValueTypePanel.IsVisible = false;
        InputFloatPanel.IsVisible = false;

        switch ((AdaptationValueTypes)pickerType.SelectedIndex)
        {
            case AdaptationValueTypes.Select:
            case AdaptationValueTypes.SelectReadOnly:
                InputValueTypePanel.IsVisible = true;
                break;
            
            case AdaptationValueTypes.Double:
                InputFloatPanel.IsVisible = true;
                break;
        }
    }

    private void btnAddOption_Clicked(object sender, EventArgs e)
    {
        if (lvOptions.SelectedItem == null) return;
        var option = (MQBAdaptationOption)lvOptions.SelectedItem;
        if (option == null) return;

        // The new translation starts with value 0 and empty texts.
        option.Options.Add(new TranslationItem(0, string.Empty, string.Empty));

        // Setting null and then the option raises SelectionChanged again, which rebinds
        // lvOptionTranslations and the value-type panels to the changed list.
        lvOptions.SelectedItem = null;
        lvOptions.SelectedItem = option;
    }

    private void btnDelOption_Clicked(object sender, EventArgs e)
    {
        if (lvOptions.SelectedItem == null) return;
        var option = (MQBAdaptationOption)lvOptions.SelectedItem;
        if (option == null) return;

        // Removes every translation of the selected option, not just the selected one.
        option.Options.Clear();

        lvOptions.SelectedItem = null;
        lvOptions.SelectedItem = option;
    }

    /// <summary>
    /// Moves the selected option one place within its group: -1 moves it up and +1 moves it down.
    /// Groups are looked up by the option's Group in the live template. Example: for [A, B, C] with
    /// B at index 1 and direction +1, tempIndex is 2. Removing B leaves [A, C], and inserting at 2
    /// gives [A, C, B]. A move past either end, such as A at 0 with -1 or C at 2 with +1, returns
    /// with nothing changed.
    /// </summary>
    private void MoveSelectedOption(int direction)
    {
        var template = Scanner.CustomCoding.Template;

        if (lvOptions.SelectedItem == null) return;
        var selectedOption = (MQBAdaptationOption)lvOptions.SelectedItem;
        if (selectedOption == null) return;
        // IndexOf gives -1 when the option is not in that group's list, and the check below then
        // stops the move.
        var selectedIndex = template.Groups[selectedOption.Group].Options.IndexOf(selectedOption);
        if (selectedIndex < 0) return;

        var tempIndex = selectedIndex + direction;
        if (tempIndex < 0) return;
        if (tempIndex >= template.Groups[selectedOption.Group].Options.Count) return;

        // The null assignment hits the early return in lvOptions_SelectionChanged. The final
        // assignment then refreshes the panels for the moved option.
        lvOptions.SelectedItem = null;
        template.Groups[selectedOption.Group].Options.Remove(selectedOption);
        template.Groups[selectedOption.Group].Options.Insert(tempIndex, selectedOption);

        lvOptions.SelectedItem = selectedOption;
    }

    private void btnUpOption_Clicked(object sender, EventArgs e)
    {
        MoveSelectedOption(-1);
    }

    private void btnDownOption_Clicked(object sender, EventArgs e)
    {
        MoveSelectedOption(1);
    }

    private void btnAddTranslation_Tapped(object sender, EventArgs e)
    {
        var template = Scanner.CustomCoding.Template;

        // The translation is added straight to the scanner's current template, not to Coding.
        template.Translations.Add(new TranslationItem(0, string.Empty, string.Empty));

        // Two auto rows are added per translation. btnDelTranslation_Tapped removes two per
        // deletion to keep the counts in step.
        if (Scanner.GetVersion() == ScannerVersion.Maui_v5)
        {
            RowDefinition rowDef = new RowDefinition();
            rowDef.Height = new GridLength(1, GridUnitType.Auto);
            gridTranslations.RowDefinitions.Add(rowDef);
            rowDef = new RowDefinition();
            rowDef.Height = new GridLength(1, GridUnitType.Auto);
            gridTranslations.RowDefinitions.Add(rowDef);
        }
    }

    private void btnDelTranslation_Tapped(object sender, EventArgs e)
    {
        var template = Scanner.CustomCoding.Template;

        // Without a selected translation nothing is removed and the grid is left unchanged.
        if (lvTranslations.SelectedItem == null) return;
        var trans = (TranslationItem)lvTranslations.SelectedItem;
        if (trans == null) return;

        template.Translations.Remove(trans);

        // Drops the last two rows while any remain, whichever translation was removed. The row
        // count follows how many translations there are, not their positions.
        if (Scanner.GetVersion() == ScannerVersion.Maui_v5)
        {
            var tempList = gridTranslations.RowDefinitions.ToList();

            if (tempList.Count > 0) tempList.RemoveAt(tempList.Count - 1);
            if (tempList.Count > 0) tempList.RemoveAt(tempList.Count - 1);

            this.gridTranslations.RowDefinitions.Clear();
            foreach (var item in tempList)
            {
                gridTranslations.RowDefinitions.Add(item);
            }
        }

        // Clears the selection so the removed translation no longer shows as selected.
        lvTranslations.SelectedItem = null;
    }

    private void btnGenRequestHeaderGeneric_Clicked(object sender, EventArgs e)
    {
        // Matching uses the command string of the VIN request from Scanner.OBDCommandSet.
        string str = Scanner.OBDCommandSet[(int)OBD2Commands.MODE09_VINNumber].GetCommandString();

        int count = 0;
        // string.Contains matches every template when tbProtocol.Text is empty and throws
        // ArgumentNullException when it is null. Each matching template whose
        // InitProceduresSpecial contains the VIN command string is counted.
        foreach (var template in TemplateLibrary.Templates.Where(t => t.Protocol.Contains(tbProtocol.Text)))
        {
            if (template.InitProceduresSpecial.Contains(str))
            {
                count++;
            }
        }

        // The count only decides which message is shown. No template is changed by this handler.
        if (count > 0)
            DisplayAlert(Localization.GetTranslation("settingsPageCodingTemplatesHeader"),
                            Localization.GetTranslation("settingsPageCodingTemplatesFillReadAddressToWriteAddressBoth"),
                            Localization.GetTranslation("OK"));
        else
            DisplayAlert(Localization.GetTranslation("settingsPageCodingTemplatesHeader"),
                                Localization.GetTranslation("settingsPageCodingTemplatesFillReadAddressToWriteAddressBothError"),
                                Localization.GetTranslation("OK"));
    }

    /// <summary>
    /// Builds five fixed ScannerProfile templates, two for older VAG units and three for newer
    /// ones. Each replaces any library entry with the same TemplateName, so clicking again does not
    /// add duplicates. Apart from the fixed values, only the header addresses differ between
    /// clicks.
    /// </summary>
    private void btnGenRequestHeaderVag_Clicked(object sender, EventArgs e)
    {
        /*-------------------------vag older cars-------------------*/
        var tAddrRX = 0x1540;
        var tAddrTX = 0x740;

        // Built once and assigned to all five profiles, so they share this one CandidateResponse
        // instance. RootIdentification is created fresh for each profile.
        var myIdentification = new CandidateResponse();
        myIdentification.Add(new OBDCommand("61 00 11 22 33 44 00", OBD2Commands.MODE21_TRAMSMISSION_CODING, false));

        var rootIdentification = new CandidateResponse();
        // tAddrRX 0x1540 is written as "1540", already four digits, so PadLeft adds nothing. The
        // Tx of the software-version command appears both inside the string and at its end.
        rootIdentification.Add(new OBDCommand($"6C 12 00 00 {Scanner.OBDCommandSet[(int)OBD2Commands.MODE1A_7E8_SOFTWARE_VERSION].Tx} 00 {tAddrRX.ToString("X").PadLeft(4, '0')}556555005" + Scanner.OBDCommandSet[(int)OBD2Commands.MODE1A_7E8_SOFTWARE_VERSION].Tx, OBD2Commands.MODE9A_STD_DETECT_ADR_RESULT, false));

        var lin = new ScannerProfile();
        lin.Name = "DSG DQ250";
        lin.Protocol = OBD2Protocols.ISO_15765_11bit500K.ToString();
        lin.TemplateName = "VAG older DSG DQ250";
        lin.ModuleRxID = (uint)tAddrRX;
        lin.ModuleTxID = (uint)tAddrTX;
        lin.ParseSettings();
        lin.RootIdentification = rootIdentification;
        lin.MyIdentification = myIdentification;
            lin.InitProceduresSpecial = "";
        lin.LocateCS = true;
        lin.CSAutoSetting = false;
            lin.UnlockCS = true;
        lin.InitCS = true;
        lin.SaveCS = true;
        lin.RecalcOnWrite = true;
        lin.Scanner = Scanner;
        lin.OBD2Mode = OBD2InitMode.VAG_2;
        lin.OBD2VersionFunction = OBD2Commands.MODE1B_POLL;
        // Takes the first eight hex digits of a new GUID, parses them as an Int32 in base 16,
        // writes them back in upper-case hex and pads them to eight. For example, "00ab12cd"
        // becomes "AB12CD" and then "00AB12CD". The read and write addresses come from separate
        // GUIDs, so they differ and change on every click.
        lin.HeaderAddressRead = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDRead = 0xE9;
        lin.HeaderAddressWrite = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDWrite = 0xE9;
        // Removes at most one earlier entry with this TemplateName before the new profile is
        // added.
        var drvTypeOld = TemplateLibrary.Templates.FirstOrDefault(a => a.TemplateName == lin.TemplateName);
        if (drvTypeOld != null) TemplateLibrary.Templates.Remove(drvTypeOld);
        TemplateLibrary.Templates.Add(lin);
            /*-------------------------vag older cars-------------------*/
        tAddrRX = 0x1540;
        tAddrTX = 0x740;

        rootIdentification = new CandidateResponse();
        // This address is written without padding, so 0x1540 appears as "1540".
        rootIdentification.Add(new OBDCommand($"6C {Scanner.OBDCommandSet[(int)OBD2Commands.MODE1A_7E8_SOFTWARE_VERSION].Tx} 10 {tAddrRX.ToString("X")} 5565", OBD2Commands.MODE9A_STD_DETECT_ADR_RESULT, false));

        lin = new ScannerProfile();
        lin.Name = "OLD Norvik V2 TUN ECU";
        lin.Protocol = OBD2Protocols.ISO_15765_11bit500K.ToString();
        lin.TemplateName = "VAG older NORVIK V2 TUN ECU 0D9300029";
        lin.ModuleRxID = (uint)tAddrRX;
        lin.ModuleTxID = (uint)tAddrTX;
        lin.ParseSettings();
        lin.RootIdentification = rootIdentification;
        lin.MyIdentification = myIdentification;
        lin.InitProceduresSpecial = "";
        lin.LocateCS = true;
        lin.CSAutoSetting = false;
        lin.UnlockCS = true;
        lin.InitCS = true;
        lin.SaveCS = true;
        lin.RecalcOnWrite = true;
        lin.Scanner = Scanner;
        lin.OBD2Mode = OBD2InitMode.VAG_2;
        lin.OBD2VersionFunction = OBD2Commands.MODE1B_POLL;
        lin.HeaderAddressRead = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDRead = 0xE9;
        lin.HeaderAddressWrite = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDWrite = 0xE9;
        drvTypeOld = TemplateLibrary.Templates.FirstOrDefault(a => a.TemplateName == lin.TemplateName);
        if (drvTypeOld != null) TemplateLibrary.Templates.Remove(drvTypeOld);
        TemplateLibrary.Templates.Add(lin);
            /*-------------------------vag yeni cars-------------------*/
        tAddrRX = 0x7E8;
        tAddrTX = 0x7E0;
        
        rootIdentification = new CandidateResponse();
        rootIdentification.Add(new OBDCommand($"62 F1 A0 06 11", OBD2Commands.MODE9A_STD_DETECT_ADR_RESULT, false));

        lin = new ScannerProfile();
        lin.Name = "Unified ECU";
        lin.Protocol = OBD2Protocols.ISO_15765_11bit500K.ToString();
        lin.TemplateName = "VAG new Unified ECU F1A0 06 11 CAFD_001.015.000";
        lin.ModuleRxID = (uint)tAddrRX;
        lin.ModuleTxID = (uint)tAddrTX;
        lin.ParseSettings();
        lin.RootIdentification = rootIdentification;
        lin.MyIdentification = myIdentification;
            lin.InitProceduresSpecial = "";
        lin.LocateCS = true;
        lin.CSAutoSetting = false;
            lin.UnlockCS = true;
        lin.InitCS = true;
        lin.SaveCS = true;
        lin.RecalcOnWrite = true;
        lin.Scanner = Scanner;
        // The newer profiles use VAG_1, while the two older ones use VAG_2.
        lin.OBD2Mode = OBD2InitMode.VAG_1;
        lin.OBD2VersionFunction = OBD2Commands.MODE1B_POLL;
        lin.HeaderAddressRead = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        // The header ID is 0xE9 for the older profiles, 0xDE here, 0xFE for EDC17 and Propulsion,
        // and 0xFF for the steering unit.
        lin.HeaderIDRead = 0xDE;
        lin.HeaderAddressWrite = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDWrite = 0xDE;
        drvTypeOld = TemplateLibrary.Templates.FirstOrDefault(a => a.TemplateName == lin.TemplateName);
        if (drvTypeOld != null) TemplateLibrary.Templates.Remove(drvTypeOld);
        TemplateLibrary.Templates.Add(lin);
            /*-------------------------vag yeni cars-------------------*/
        tAddrRX = 0x7E8;
        tAddrTX = 0x7E0;
        
        rootIdentification = new CandidateResponse();
        rootIdentification.Add(new OBDCommand($"62 F1A0 06 60 CAFD_032.012.005", OBD2Commands.MODE9A_STD_DETECT_ADR_RESULT, false));

        lin = new ScannerProfile();
        lin.Name = "EDC17 ECU";
        lin.Protocol = OBD2Protocols.ISO_15765_11bit500K.ToString();
        lin.TemplateName = "VAG new EDC17 ECU F1A0 06 60 CAFD_032.012.005";
        lin.ModuleRxID = (uint)tAddrRX;
        lin.ModuleTxID = (uint)tAddrTX;
        lin.ParseSettings();
        lin.RootIdentification = rootIdentification;
        lin.MyIdentification = myIdentification;
            lin.InitProceduresSpecial = "";
        lin.LocateCS = true;
        lin.CSAutoSetting = false;
            lin.UnlockCS = true;
        lin.InitCS = true;
        lin.SaveCS = true;
        lin.RecalcOnWrite = true;
        lin.Scanner = Scanner;
        lin.OBD2Mode = OBD2InitMode.VAG_1;
        lin.OBD2VersionFunction = OBD2Commands.MODE1B_POLL;
        lin.HeaderAddressRead = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDRead = 0xFE;
        lin.HeaderAddressWrite = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDWrite = 0xFE;
        drvTypeOld = TemplateLibrary.Templates.FirstOrDefault(a => a.TemplateName == lin.TemplateName);
        if (drvTypeOld != null) TemplateLibrary.Templates.Remove(drvTypeOld);
        TemplateLibrary.Templates.Add(lin);
            /*-------------------------vag yeni cars-------------------*/
        tAddrRX = 0x7E9;
        tAddrTX = 0x7E1;
        
        rootIdentification = new CandidateResponse();
        rootIdentification.Add(new OBDCommand($"62 F1A0 06 71 CAFD_001.039.001", OBD2Commands.MODE9A_STD_DETECT_ADR_RESULT, false));

        lin = new ScannerProfile();
        lin.Name = "Propulsion";
        lin.Protocol = OBD2Protocols.ISO_15765_11bit500K.ToString();
        lin.TemplateName = "VAG new PROPULSION F1A0 06 71 CAFD_001.039.001";
        lin.ModuleRxID = (uint)tAddrRX;
        lin.ModuleTxID = (uint)tAddrTX;
        lin.ParseSettings();
        lin.RootIdentification = rootIdentification;
        lin.MyIdentification = myIdentification;
            lin.InitProceduresSpecial = "";
        lin.LocateCS = true;
        lin.CSAutoSetting = false;
            lin.UnlockCS = true;
        lin.InitCS = true;
        lin.SaveCS = true;
        lin.RecalcOnWrite = true;
        lin.Scanner = Scanner;
        lin.OBD2Mode = OBD2InitMode.VAG_1;
        lin.OBD2VersionFunction = OBD2Commands.MODE1B_POLL;
        lin.HeaderAddressRead = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDRead = 0xFE;
        lin.HeaderAddressWrite = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDWrite = 0xFE;
        drvTypeOld = TemplateLibrary.Templates.FirstOrDefault(a => a.TemplateName == lin.TemplateName);
        if (drvTypeOld != null) TemplateLibrary.Templates.Remove(drvTypeOld);
        TemplateLibrary.Templates.Add(lin);
            /*-------------------------vag yeni cars-------------------*/
        tAddrRX = 0x7E8;
        tAddrTX = 0x7E0;

        rootIdentification = new CandidateResponse();
        rootIdentification.Add(new OBDCommand($"62 F1A0 02 30 AA", OBD2Commands.MODE9A_STD_DETECT_ADR_RESULT, false));

        lin = new ScannerProfile();
        lin.Name = "Bosch Electronic Power Steering (EPS) unit";
        lin.Protocol = OBD2Protocols.ISO_15765_11bit500K.ToString();
        lin.TemplateName = "VAG new Bosch Electronic Power Steering (EPS) unit F1A0 02 30 CAFD_001.027.001";
        lin.ModuleRxID = (uint)tAddrRX;
        lin.ModuleTxID = (uint)tAddrTX;
        lin.ParseSettings();
        lin.RootIdentification = rootIdentification;
        lin.MyIdentification = myIdentification;
            lin.InitProceduresSpecial = "";
        lin.LocateCS = true;
        lin.CSAutoSetting = false;
            lin.UnlockCS = true;
        lin.InitCS = true;
        lin.SaveCS = true;
        lin.RecalcOnWrite = true;
        lin.Scanner = Scanner;
        lin.OBD2Mode = OBD2InitMode.VAG_1;
        lin.OBD2VersionFunction = OBD2Commands.MODE1B_POLL;
        lin.HeaderAddressRead = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0'); 
        lin.HeaderIDRead = 0xFF;
        lin.HeaderAddressWrite = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        lin.HeaderIDWrite = 0xFF;
        drvTypeOld = TemplateLibrary.Templates.FirstOrDefault(a => a.TemplateName == lin.TemplateName);
        if (drvTypeOld != null) TemplateLibrary.Templates.Remove(drvTypeOld);
        TemplateLibrary.Templates.Add(lin);

        // A single confirmation is shown after all five templates are in the library.
        DisplayAlert(Localization.GetTranslation("settingsPageCodingTemplatesHeader"),
                Localization.GetTranslation("settingsPageCodingTemplatesFillReadAddressToWriteAddressBoth"),
                Localization.GetTranslation("OK"));
    }

    private void btnGenRequestHeaderRenault_Clicked(object sender, EventArgs e)
    {
        // Builds one profile. Unlike the VAG profiles, it sets neither MyIdentification nor
        // InitProceduresSpecial, and its identification command is added to the profile's own
        // RootIdentification.
        var jib = new ScannerProfile();
        jib.Name = "Jind";
        jib.Protocol = OBD2Protocols.ISO_15765_11bit500K.ToString();
        jib.TemplateName = "Jind JIB CAN 11b 500k";
        jib.ModuleRxID = 0x757;
        jib.ModuleTxID = 0x717;
        jib.ParseSettings();
        jib.RootIdentification.Add(new OBDCommand("717 3 59 A3 F2 F8 6A 56 39", OBD2Commands.MODE2123_7E8_APP_SW_NUMBER, false));
            jib.LocateCS = true;
        jib.CSAutoSetting = false;
            jib.UnlockCS = true;
        jib.InitCS = true;
        jib.SaveCS = true;
        jib.RecalcOnWrite = true;
        jib.Scanner = Scanner;
        jib.OBD2Mode = OBD2InitMode.Renault_UDS;
        // No version-polling command is set for this profile.
        jib.OBD2VersionFunction = OBD2Commands.NONE;
        jib.HeaderAddressRead = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        jib.HeaderIDRead = 0xc0;
        jib.HeaderAddressWrite = Convert.ToInt32(Guid.NewGuid().ToString("N").Substring(0, 8), 16).ToString("X").PadLeft(8, '0');
        jib.HeaderIDWrite = 0xc0;
        // Replaces an earlier entry with the same TemplateName, as the VAG generator does.
        var old = TemplateLibrary.Templates.FirstOrDefault(a => a.TemplateName == jib.TemplateName);
        if (old != null) TemplateLibrary.Templates.Remove(old);
        TemplateLibrary.Templates.Add(jib);

        DisplayAlert(Localization.GetTranslation("settingsPageCodingTemplatesHeader"),
                        Localization.GetTranslation("settingsPageCodingTemplatesFillReadAddressToWriteAddressBoth"),
                        Localization.GetTranslation("OK"));
    }

    private void btnReadAddressToWriteAddress_Clicked(object sender, EventArgs e)
    {
    }

    private void btnAddOptionTranslation_Tapped(object sender, EventArgs e)
    {
        if (lvOptions.SelectedItem == null) return;
        var option = (MQBAdaptationOption)lvOptions.SelectedItem;
        if (option == null) return;

        // Does the same as btnAddOption_Clicked: appends a blank translation to the selected
        // option.
        option.Options.Add(new TranslationItem(0, string.Empty, string.Empty));

        lvOptions.SelectedItem = null;
        lvOptions.SelectedItem = option;
    }

    private void btnDelOptionTranslation_Tapped(object sender, EventArgs e)
    {
        if (lvOptions.SelectedItem == null) return;
        var option = (MQBAdaptationOption)lvOptions.SelectedItem;
        if (option == null) return;

        // Removes only the translation selected in lvOptionTranslations.
        if (lvOptionTranslations.SelectedItem is not TranslationItem translation) return;
        option.Options.Remove(translation);

        // Selecting the option again rebinds lvOptionTranslations so the removed entry disappears
        // from the list.
        lvOptions.SelectedItem = null;
        lvOptions.SelectedItem = option;
    }

    #region IQueryAttributable impl
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Indexing the dictionary throws KeyNotFoundException when no guid was passed.
        var guid = query["guid"].ToString();


        // Coding is read only after the switch, so it holds the coding selected by this guid.
        Scanner.CustomCodingSwitch(guid);
        Coding = Scanner.CustomCoding;
    }
    #endregion
}
