using System.Collections.Specialized;
using CarScannerMaui.Configuration;
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2.PIDS;
using Microsoft.Maui.Handlers;

namespace CarScannerMaui.Settings.SettingsPages;

// The first commit's reset sheet of SettingsMainScreenConfiguration, moved verbatim out of
// SettingsMainScreenConfiguration.xaml.cs so the rest of the page compiles: it needs the polling
// lists and service priorities (ModePidListItem, ModePidSettings, PIDSERVICE, PollListOptions) of
// the live-data area, and the ActionSheet / GridRow controls.
public partial class SettingsMainScreenConfiguration
{
    /// <summary>
    /// Builds a two-row action sheet. Each row's columns get their reset handler only as they are
    /// added to the row.
    /// </summary>
    void btnResetToDefault_Tapped(object? sender, EventArgs e)
    {
        ActionSheet action = new ActionSheet
        {
            Title = DeviceInfo.Current.Platform == DevicePlatform.iOS ? "Reset?" : "Reset to Default?",
            Description = "This will overwrite your current pane, scanning interval and priority settings.",
            StatusColor = Colors.Red,
            MaxPanelHeight = 170
        };

        GridRow gr;
        action.StackLayout.Add(new Label {Text = "Reset Priorities"});

        gr = new GridRow();
        // Only Add notifications wire handlers, so columns must be added after this subscription
        // to respond to taps.
        gr.CollectionChanged += ((sender, e) => {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                for (int i = 0; i < e.NewItems?.Count; i++)
                {
                    // Read when the column is added, not when tapped. A later change to the
                    // setting does not alter this column's action.
                    int resetAction = SharedSettings.CurrentPidPriorityTable;
                    var child = e.NewItems[i] as ActionSheetGridColumn;

                    child?.Tapped += (sender, e) => {
                        var t = System.Diagnostics.Stopwatch.StartNew();

                        // Apply chosen reset action
                        switch (resetAction) {
                            // Option 1 resets the slow-poll, health and fast-poll caches, and
                            // option 2 resets only normal. Any other value falls to default.
                            case 1:
                                ModePidListItem.ResetCache(PIDSERVICE.SLOWPOLL);
                                ModePidListItem.ResetCache(PIDSERVICE.HEALTH);
                                ModePidListItem.ResetCache(PIDSERVICE.FASTPOLL);
                                break;                            
                            case 2:
                                ModePidListItem.ResetCache(PIDSERVICE.NORMAL);
                                break;                            
                            default:
                                // The default priority table is rebuilt before the current list
                                // reloads priorities and resets its cache.
                                ModePidSettings.Instance.UpdateDefaultPidPriorityTable();
                                ModePidListItem.ReloadPrioritiesForList(ModePidListItem.CurrentLoadedList);
                                ModePidListItem.ResetCache(ModePidListItem.CurrentLoadedList, false);
                                break;
                        }

                        // The stopwatch starts on the tap, so this times only the reset work.
                        var toast = CarScannerMaui.Controls.Toast.Make($"Service priorities reset in {t.ElapsedMilliseconds}ms");
                        toast.Show();

                        action.Dismiss();
                    };
                }
            }
        });
        action.StackLayout.Add(gr);

        action.StackLayout.Add(new Label {Text = "Reset Polling"});

        gr = new GridRow();
        gr.CollectionChanged += ((sender, e) => {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                for (int i = 0; i < e.NewItems?.Count; i++)
                {
                    // Captured at add time, like the priority option above.
                    int resetAction = SharedSettings.CurrentPollingListOption;
                    var child = e.NewItems[i] as ActionSheetGridColumn;

                    child?.Tapped += (sender, e) => {
                        var t = System.Diagnostics.Stopwatch.StartNew();

                        // Apply chosen reset action
                        ModePidListItem.ResetPollingLists(new PollListOptions() { Option = resetAction, Destination = 2 });

                        var toast = CarScannerMaui.Controls.Toast.Make($"Scanning intervals reset in {t.ElapsedMilliseconds}ms");
                        toast.Show();

                        action.Dismiss();
                    };
                }
            }
        });
        action.StackLayout.Add(gr);

        // Not awaited. The sheet is closed by Dismiss inside a column's tap handler.
        action.ShowAsync();
    }

}
