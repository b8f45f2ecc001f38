/*
 * Lists the network groups for the platform chosen in a selector and offers a backup button. The
 * first load and every platform change call `LoadCurrentList`. That method clears the page,
 * fetches groups from `MQBAdaptationService` and picks the gateway group for "MQB" or the
 * dashboard group otherwise. It then fills a model with a header group and module groups. Tapping
 * a group navigates to "CodingList" with the model from `GetSelectedModel`. The backup button runs
 * `CreateBackupAsync` and reports its progress in `messageView`. Whether the button is shown and
 * enabled depends on `groups.SA` being non-null and on callbacks from the group model.
 */
using CarScannerMaui.Coding.MQB.Adaptations;
using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.Controls.Data;
using Newtonsoft.Json;
using System.Diagnostics;

namespace CarScannerMaui.Coding.PagesV2;

public partial class CodingModeSelectionV2 : ContentPagePlus
{
    #region Lifecycle

    public CodingModeSelectionV2()
    {
        log.WriteLine();
        InitializeComponent();
        BindingContext = this.model;
    }

    #endregion

    #region Events

    private void page_Loaded(object? sender, EventArgs e)
    {
        // The spinner appears here only before the first load, while `groups` is still null.
        if (this.groups == null)
        {
            this.activityFrame.IsVisible = true;
            this.activityFrame.IsRunning = true;
        }

        // The load reuses the selector handler, so the first display loads whichever platform is
        // currently selected.
        platformSelector_Tapped(sender, e);
    }

    private void platformSelector_Tapped(object? sender, EventArgs e)
    {
        try
        {
            log.WriteLine();

            this.activityFrame.IsVisible = true;
            this.activityFrame.IsRunning = true;

            // `LoadCurrentList` discards the task it starts, so this `finally` hides the spinner
            // without waiting for the list to be built.
            LoadCurrentList((this.platformSelector.SelectedItem as ValueItemWithTranslation)!.Value);
        }
        finally
        {
            this.activityFrame.IsVisible = false;
            this.activityFrame.IsRunning = false;
        }
    }

    private async void groupItem_Tapped(object? sender, EventArgs e)
    {
        try
        {
            log.WriteLine();

            var itemModel = (sender as BindableObject)!.BindingContext as ValueItemWithTranslation;

            if (itemModel == null)
            {
                return;
            }

            // The selected model is passed under the key "model".
            await GoToAsync("CodingList", new Dictionary<string, object> { { "model", GetSelectedModel(itemModel.Value) } });
        }
        catch (Exception ex)
        {
            log.WriteLine($"Fail load CodingList: {ex}");
            await DisplayAlertAsync(res.Error, string.Format(res.ErrorLoadCodingItems, ex.Message), res.Ок);
        }
    }

    private async void btnBackup_Tapped(object? sender, EventArgs e)
    {
        try
        {
            // The button stays disabled while the backup runs, so a second tap cannot start
            // another backup. The `finally` block enables it again.
            this.btnBackup.IsEnabled = false;
            var msg =
                new MessageItemView
                {
                    Message = res.CreatingBackup
                };

            log.WriteLine(msg);
            // The message is added before the await and then edited in place. The same row first
            // reads "creating" and then turns into the green saved notice.
            this.messageView.Add(msg);
            await MQBAdaptationService.CreateBackupAsync();
            log.WriteLine(msg.Message);
            msg.Message = res.BackupSaved;
            msg.MessageColor = Colors.Green;
        }
        catch (Exception ex)
        {
            log.WriteLine($"Fail backup: {ex}");

            // The error row and alert are marshalled to the main thread; the alert's task is not
            // awaited.
            await MainThread.InvokeOnMainThreadAsync(
                () =>
                {
                    this.messageView.Add(new MessageItemView { Message = ex.Message, MessageColor = Colors.Red });
                    DisplayAlertAsync(res.Error, string.Format(res.ErrorCreateBackup, ex.Message), res.Ок);
                });
        }
        finally
        {
            this.btnBackup.IsEnabled = true;
        }
    }

    #endregion

    #region Other's

    /// <summary>
    /// The whole body runs through `InvokeOnMainThreadAsync`. Any exception is caught at the end
    /// and shown as a red message rather than thrown.
    /// </summary>
    void LoadCurrentList(string type) =>
        MainThread.InvokeOnMainThreadAsync(
            () =>
            {
                try
                {
                    // Both collections are cleared first, so repeated platform changes do not
                    // duplicate rows.
                    this.model.Groups.Clear();
                    this.messageView.MessagesSource.Clear();
                    // The fetched groups are kept in the field, so `page_Loaded` and the button
                    // callbacks read the latest set.
                    this.groups = MQBAdaptationService.GetGroups();
                    this.messageView.Add(new MessageItemView { Message = "Tap to network group for select! You can change group after unpair!" }); 
                    // Any type other than "MQB" uses the dashboard group.
                    var group = type == nameof(PlatformType.MQB) ? MQBAdaptationService.GetGateway(this.groups) : MQBAdaptationService.GetDashboard(this.groups);

                    // Visibility is changed, and layout forced, only when it differs from whether
                    // `SA` is present.
                    if (this.btnBackup.IsVisible != (this.groups.SA != null))
                    {
                        this.btnBackup.IsVisible = this.groups.SA != null;
                        this.messageView.ForceLayout();
                    }

                    // With no group found, only the hint message remains.
                    if (group == null)
                    {
                        return;
                    }

                    this.btnBackup.IsVisible = this.groups.SA != null;

                    // The shadow is created once, and later loads keep it.
                    if (this.btnBackup.Shadow == null)
                    {
                        this.btnBackup.Shadow = new Shadow { Brush = new SolidColorBrush(Colors.Black), Radius = 9, Offset = new Point(3, 3), Opacity = 1 };
                    }

                    // The warning about the SV group applies only to the A7 and _32 protocols and
                    // only on MQB.
                    if (connection.Protocol == ELMProtocol.A7 || connection.Protocol == ELMProtocol._32)
                    {
                        if (this.groups.SV == null && type == nameof(PlatformType.MQB))
                        {
                            this.messageView.Add(new MessageItemView { Message = "SV network group is not loaded. Please wait around 1 minutes and restart application. You can start coding if network group not load!" }); ;
                        }
                    }

                    var pair = MQBAdaptationService.IsPaired(group);
                    // Unsupported groups use `CreateUnsupportedGroupModel` on either platform.
                    // Supported groups get an MQB or MLB model whose callback updates the button:
                    // it is visible when paired or `SA` exists, and enabled only when no scan is
                    // running and `SA` exists. From here on, `model` is this local, not the field
                    // cleared above.
                    var model = !group.Supported
                                    ? CreateUnsupportedGroupModel(group)
                                    : type == nameof(PlatformType.MQB)
                                        ? CreateMQBGroupModel((pair, scan) => { this.btnBackup.IsVisible = pair || this.groups.SA != null; btnBackup.IsEnabled = !scan && this.groups.SA != null; }, group.SupportedGroup!)
                                        : CreateMLBGroupModel((pair, scan) => { this.btnBackup.IsVisible = pair || this.groups.SA != null; btnBackup.IsEnabled = !scan && this.groups.SA != null; }, group.SupportedGroup!);

                    // A header group lists the name, serial and type; a missing `Info` gives empty
                    // strings.
                    model.Groups.Add(
                        new GroupedMQBAdaptationOptionModel(group)
                        {
                            new ValueItemWithTranslation { Key = res.Name, Value = group.Info?.Name ?? "" },
                            new ValueItemWithTranslation { Key = res.Serial, Value = group.Info?.Serial ?? "" },
                            new ValueItemWithTranslation { Key = res.Type, Value = group.Supported ? group.SupportedGroup.Name : res.NotSupported }
                        });

                    // Only groups that are a `ModuleListInfo` with a module list get per-module
                    // rows.
                    var mll = group as ModuleListInfo;

                    // With UnlockAllModulesForCoding every module is listed. Otherwise only
                    // modules failing the check are listed. Green needs exactly "FULLY_EQUIPPED"
                    // and "YES", with case-sensitive comparison.
                    if (mll != null && mll.ModuleList?.Modules != null && AppSettingsManager.Settings.UnlockAllModulesForCoding)
                    {
                        foreach (var module in mll.ModuleList!.Modules!)
                        {
                            var color = module.ExpectedToBeFitted == "FULLY_EQUIPPED" && module.FittedAndCommunicating == "YES" ? Colors.Green : Colors.Red;

                            // The expected type shows `ModuleList.To` only when it contains
                            // "GATEWAY", matched case-sensitively. Otherwise the service-mode
                            // error text appears, and the line is always red.
                            model.Groups.Add(
                                new GroupedMQBAdaptationOptionModel(module)
                                {
                                    new ValueItemWithTranslation { Key = res.ExpectedModuleType, ValueWithTranslate = (mll.ModuleList.To ?? "").Contains("GATEWAY") ? mll.ModuleList.To : res.ValueContainsServiceModeError, MessageColor = Colors.Red },
                                    new ValueItemWithTranslation { Key = $"{res.Up}. {res.ExpectedBeFitted}/{res.FittedAndCommunicating}", Value = module.ExpectedToBeFitted + "/" + module.FittedAndCommunicating, MessageColor = color },
                                    new ValueItemWithTranslation { Key = res.Coding, Value = module.CodingCheck },
                                    new ValueItemWithTranslation { Key = res.Identification, Value = module.IdentificationString },
                                    new ValueItemWithTranslation { Key = res.Configuration, Value = module.HardwareAndSoftwareVersion }
                                });
                        }
                    }
                    else if (mll?.ModuleList?.Modules != null)
                    {
                        foreach (var module in mll.ModuleList!.Modules!)
                        {
                            var color = module.ExpectedToBeFitted == "FULLY_EQUIPPED" && module.FittedAndCommunicating == "YES" ? Colors.Green : Colors.Red;

                            // In this branch only failing modules are added, so a fully fitted
                            // module produces no row.
                            if (color == Colors.Red)
                            {
                                model.Groups.Add(
                                    new GroupedMQBAdaptationOptionModel(module)
                                    {
                                        new ValueItemWithTranslation { Key = res.ExpectedModuleType, ValueWithTranslate = (mll.ModuleList.To ?? "").Contains("GATEWAY") ? mll.ModuleList.To : res.ValueContainsServiceModeError, MessageColor = Colors.Red },
                                        new ValueItemWithTranslation { Key = $"{res.Up}. {res.ExpectedBeFitted}/{res.FittedAndCommunicating}", Value = module.ExpectedToBeFitted + "/" + module.FittedAndCommunicating, MessageColor = color },
                                        new ValueItemWithTranslation { Key = res.Coding, Value = module.CodingCheck },
                                        new ValueItemWithTranslation { Key = res.Identification, Value = module.IdentificationString },
                                        new ValueItemWithTranslation { Key = res.Configuration, Value = module.HardwareAndSoftwareVersion }
                                    });
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any rows added before the failure remain in the model.
                    Debug.WriteLine(ex);
                    this.messageView.Add(new MessageItemView { Message = ex.Message, MessageColor = Colors.Red });
                }
            });
    #endregion

    #region Member's

    /// <summary>
    /// This field stays null until the first `LoadCurrentList` call, and `page_Loaded` relies on
    /// that.
    /// </summary>
    GroupWithAdaptVers.GroupsWithAdaptVers groups;

    #endregion
}
