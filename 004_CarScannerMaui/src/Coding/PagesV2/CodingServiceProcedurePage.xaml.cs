/*
 * Runs a service adaptation for the first selected container and lists adaptation options. A
 * `CodingListModel` arrives under the key "model" and is copied in only when its options differ in
 * shape from the current ones. On load, `DoAdaptation` runs off the UI thread with the container
 * name and password. A result containing "OK" resets `Financial` to "None", reinitializes the
 * container, calls `UpdateFilter` and sets `navigationState` to `BackTo`. Any other result is
 * stored in `Financial` and shown. The update button reloads option values into `optionsPanel`.
 * Tapping an option without parameters clones it into the container and opens "WaitExecuting";
 * otherwise "ParamsAdaptationOption" opens.
 */
using CarScannerMaui.Coding.MQB.Adaptations;
using Microsoft.Maui.Controls.Shapes;
using Newtonsoft.Json;
using Syncfusion.Maui.Toolkit.TextInputLayout;
using static CarScannerMaui.Coding.MQB.Adaptations.AdaptationOption;

namespace CarScannerMaui.Coding.PagesV2;

public partial class CodingServiceProcedurePage : ContentPage, IQueryAttributable
{
    #region Lifecycle

    public CodingServiceProcedurePage()
    {
        log.WriteLine();

        InitializeComponent();
        BindingContext = codingListModel;

        optionsPanel.ItemTemplate = 
            new DataTemplate(() => 
            {
                // Each option row has a checkbox and a numeric password field. The field is
                // visible only while the box is checked, both are enabled by `IsEnabled`, and the
                // whole row's visibility comes from `IsUnlock` through the converter.
                var item =
                    new VerticalStackLayout
                    {
                        Children =
                        {
                            new CheckBox { Color = Colors.Blue },
                            new SfTextInputLayout
                            {
                                Hint = res.Password,
                                Duration = 500,
                                FocusedColor = Application.Current!.UserAppTheme == AppTheme.Light ? Color.FromArgb("#FFCCCCCC") : Color.FromArgb("#FF303030"),
                                ReserveSpaceForErrorView = false,
                                Content = new MyEntry
                                {
                                    Text = "",
                                    Keyboard = Keyboard.Numeric,
                                    ReturnType = ReturnType.Done
                                }
                            }
                        }
                    };

                item.SetBinding(IsVisibleProperty, new Binding("IsUnlock", converter: new LockStateToWidthConverter()));
                (item.Children[0] as CheckBox)!.SetBinding(IsEnabledProperty, new Binding("IsEnabled"));
                (item.Children[0] as CheckBox)!.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked", mode: BindingMode.TwoWay));
                (item.Children[1] as SfTextInputLayout)!.SetBinding(SfTextInputLayout.IsVisibleProperty, new Binding("IsChecked"));
                (item.Children[1] as SfTextInputLayout)!.SetBinding(SfTextInputLayout.IsEnabledProperty, new Binding("IsEnabled"));
                (item.Children[1] as SfTextInputLayout)!.Content.SetBinding(Entry.TextProperty, new Binding("Password", mode: BindingMode.TwoWay));

                return item; 
            });
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        log.WriteLine($"{nameof(query)}={JsonConvert.SerializeObject(query)}");

        if (query.TryGetValue("model", out var obj) && obj is CodingListModel model)
        {
            // The copy happens when the current list is empty, the first option's `Service`
            // differs, the current options have no params but the incoming ones do, or the total
            // param counts differ. For example, if both have service S and three params in total,
            // nothing is copied and the current state is kept. When the current list is non-empty,
            // the incoming one needs at least one option, because `First()` throws on an empty
            // sequence.
            if (!codingListModel.AdaptationOptions.Any() ||
                codingListModel.AdaptationOptions.First().Service != model.AdaptationOptions.First().Service ||
                (!codingListModel.AdaptationOptions.SelectMany(selector: a => a.Params).Any() && model.AdaptationOptions.SelectMany(selector: a => a.Params).Any()) ||
                codingListModel.AdaptationOptions.SelectMany(selector: a => a.Params).Count() != model.AdaptationOptions.SelectMany(selector: a => a.Params).Count())
            {
                codingListModel.CopyFrom(model);
                UpdateFilter();
                entryPassword.Text = codingListModel.Password;
                // The copied model's `IsUnlock` is set to a delegate that writes its text into the
                // incoming model's `MessageError`.
                codingListModel.IsUnlock = text => model.MessageError = text;
            }
        }
    }

    #endregion
    #region Overrides

    private void page_Loaded(object? sender, EventArgs e)
    {
        log.WriteLine();

        this.activityFrame.IsVisible = true;
        this.activityFrame.IsRunning = true;
        // The source is reloaded, with an empty-string argument, every time the page loads.
        this.unfilteredSource = MQBAdaptationService.GetAdaptationOptions("");

        // An async lambda passed to `new Task` runs as async void, so the started task ends at the
        // first await. The `try` block below handles the errors.
        new Task(async () =>
        {
            try
            {
                // `SelectedContainers` must be non-empty, because `First()` throws otherwise.
                var result = await Task.Run(() => MQBAdaptationService.DoAdaptation(codingListModel.SelectedContainers.First()!.Name!, codingListModel.Password, $"{res.ReadingValue} ..."));

                // This is a case-sensitive substring test, so any result containing "OK" counts as
                // success.
                if (result.Contains("OK"))
                {
                    log.WriteLine($"AdaptationOption.Financial={result}");
                    MQBAdaptationService.Financial = "None";
                    codingListModel.SelectedContainers.First().Initialize();
                    await MainThread.InvokeOnMainThreadAsync(
                        () =>
                        {
                            this.activityFrame.IsVisible = false;
                            this.activityFrame.IsRunning = false;
                            UpdateFilter();
                            // `navigationState` becomes `BackTo` only on success.
                            this.navigationState = NavigationState.BackTo;
                        });
                }
                else
                {
                    log.WriteLine($"AdaptationOption.Financial={result}");
                    MQBAdaptationService.Financial = result;
                    await MainThread.InvokeOnMainThreadAsync(() => Shell.Current.DisplayAlertAsync(res.Error, result, res.Ок));
                }
            }
            catch (Exception ex)
            {
                log.WriteLine($"Error DonAdaptation: {ex}");
                await MainThread.InvokeOnMainThreadAsync(() => Shell.Current.DisplayAlertAsync(res.Error, string.Format(res.ErrorDoAdaptation, ex.Message), res.Ок));
            }
            finally
            {
                // The spinner is hidden in both outcomes, which repeats the success branch's own
                // hiding.
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    this.activityFrame.IsVisible = false;
                    this.activityFrame.IsRunning = false;
                });
            }
        }).Start();
    }

    #endregion

    #region Event's

    private async void BtnUpdateState_Clicked(object? sender, EventArgs e)
    {
        try
        {
            this.activityFrame.IsVisible = true;
            this.activityFrame.IsRunning = true;
            // Values are read on a worker thread and then handed to `UpdateFinancial`. The label
            // then shows the current `Financial` text.
            this.optionsPanel.UpdateFinancial(await Task.Run(() => MQBAdaptationService.GetAdaptationValues(codingListModel.SelectedContainers.First()?.Name!, $"{res.ReadingValue} ...")));
            this.lbWorkedAdaptationOption.Text = MQBAdaptationService.Financial;
        }
        catch (Exception ex)
        {
            log.WriteLine($"Error UpdateState: {ex}");
            await DisplayAlertAsync(res.Error, ex.Message, res.Ок);
        }
        finally
        {
            this.activityFrame.IsVisible = false;
            this.activityFrame.IsRunning = false;
        }
    }

    private async void optionBtn_Tapped(object? sender, EventArgs e)
    {
        try
        {
            log.WriteLine();

            var itemModel = (sender as BindableObject)!.BindingContext as AdaptationOption;
            
            if (itemModel == null)
            {
                return;
            }

            // Only options without parameters are cloned into the first selected container here.
            // Options with parameters pass the whole model on instead.
            if (!itemModel!.Params.Any())
            {
                itemModel.CloneInto(codingListModel.SelectedContainers.First());
                await Shell.Current.GoToAsync("WaitExecuting", new Dictionary<string, object> { { "model", codingListModel } });

                log.WriteLine($"""
                    itemModel={JsonConvert.SerializeObject(itemModel)}
                    codingListModel={JsonConvert.SerializeObject(codingListModel)}
                    """);
            }
            else
            {
                await Shell.Current.GoToAsync(
                    "ParamsAdaptationOption",
                    new Dictionary<string, object>
                    {
                        { "model", codingListModel }
                    });
            }
        }
        catch (Exception ex)
        {
            log.WriteLine($"Fail load ParamsAdaptationOption: {ex}");
            await DisplayAlertAsync(res.Error, string.Format(res.ErrorLoadParamAdaptation, ex.Message), res.Ок);
        }
        finally
        {
            (sender as BindableObject)!.BindingContext = null;
        }
    }

    #endregion

    #region Member's

    List<AdaptationOption>? unfilteredSource;
    NavigationState navigationState;

    #endregion
}
