/*
 * Shows the sensors of one group, built from the values its opener passes. On forward navigation
 * it shows a loading dialog and loads the PIDs on a worker thread. It then builds a new
 * PidListModel on the main thread from the parameters and hides the dialog. Going back instead
 * re-reads the current rows. Tapping a row finds the matching PID in PidManager.PidList by Mode
 * and Pid and opens a detail page chosen by the PID's type. The enable and disable buttons change
 * PidManager and reload the list. The gesture handlers tint the row's first BoxView as press
 * feedback.
 */
using CarScannerMaui.Models;
using CarScannerMaui.Models.View;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;
using CarScannerMaui.Views.Dialogs;
using LocalizationResourceManager.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using LongPressEventArgs = MR.Gestures.LongPressEventArgs;
using TapEventArgs = MR.Gestures.TapEventArgs;
using DownUpEventArgs = MR.Gestures.DownUpEventArgs;
using StringPID = CarScannerMaui.OBD2.PIDS.PIDWithStringValue;
using NumericPID = CarScannerMaui.OBD2.PIDS.PIDFloatValue;
using BitArrayPID = CarScannerMaui.OBD2.PIDS.PID_SupportedPids;

namespace CarScannerMaui.Settings.SettingsPages;
// Shared here is the lists' look and start time (Models.View.Shared), not the CarScannerMaui.Shared namespace.
using Shared = CarScannerMaui.Models.View.Shared;

public partial class SettingsSensorsList : ContentPage, IQueryAttributable
{
    public SettingsSensorsList()
    {
        InitializeComponent();
    }
    #region Lifecycle

    protected override void OnNavigatedTo(NavigatedToEventArgs e)
    {
        base.OnNavigatedTo(e);

        // Only forward navigation rebuilds Model; going back keeps the current list and re-reads its
        // rows (the sensor's page may have enabled or disabled it).
        if (!e.IsForwardNavigation)
        {
            Model.Reload();
            return;
        }

        // The loading dialog is started on its own task and runs alongside the load below.
        _ = Task.Run(DialogManager.ShowLoading);

        _ = Task.Run(() =>
        {
            // LoadPIDs runs off the main thread. The model is built afterwards on the main thread
            // because it becomes the page's BindingContext.
            MainPage.Current.PidManager.LoadPIDs();

            _ = MainThread.InvokeOnMainThreadAsync(() =>
            {
                try
                {
                    // A missing flag key or a non-bool value throws here. The finally block still
                    // queues HideLoading, so the dialog does not stay up.
                    Model = new PidListModel
                    {
                        ActiveOnly = (bool)NavigationParameters!["ActiveOnly"],
                        OBDIIOnly = (bool)NavigationParameters!["OBDIIOnly"],
                        CustomOnly = (bool)NavigationParameters!["CustomOnly"],
                        ForDataLogger = (bool)NavigationParameters!["ForDataLogger"],
                        Group = NavigationParameters.TryGetValue("Group", out var group) ? (PidListModel.PidListModelTypes)group : PidListModel.PidListModelTypes.ProfileAll,
                    };
                }
                finally
                {
                    _ = MainThread.InvokeOnMainThreadAsync(DialogManager.HideLoading);
                }
            });
        });
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The shell hands a pushed page an empty query once more: the values it was opened with stay.
        if (query.Count > 0)
            NavigationParameters = query;
    }

    /// <summary>The values the page was opened with: the list's flags.</summary>
    IDictionary<string, object> NavigationParameters { get; set; } = new Dictionary<string, object>();

    #endregion

    #region UI Events

    /// <summary>
    /// Flips the row's last CheckBox, then tints its first BoxView with the primary color.
    /// </summary>
    private void GridNonEditable_LongPressed(object sender, LongPressEventArgs e)
    {
        ((VisualElement)e.Sender)
            .GetVisualTreeDescendants()
            .OfType<CheckBox>()
            .Last()
            .IsChecked = !((VisualElement)e.Sender)
            .GetVisualTreeDescendants()
            .OfType<CheckBox>()
            .Last().IsChecked;

        ((VisualElement)e.Sender).GetVisualTreeDescendants()
            .OfType<BoxView>().First().Color = Shared.PrimaryColor;
    }
    private void GridEditable_LongPressed(object sender, LongPressEventArgs e)
    {
    }
    
    private void GridNonEditable_Tapped(object sender, TapEventArgs e) 
    {
        // The row model is the BindingContext of the nearest Grid above the tapped view.
        var item = (PidListSensorModel)((VisualElement)((VisualElement)sender).GetVisualTreeAncestors().OfType<Grid>().First())!.BindingContext;

        CustomPID custom;
        StringPID stringPid;
        NumericPID numPid = default;
        BitArrayPID bitArrayPid = default;

        // The checks run in order: custom, then string, numeric and bit-array PIDs. The first type
        // with a PID of the same Mode and Pid picks the page, so a CustomPID wins over any other
        // type. Only the numeric page also gets ForDataLogger. If nothing matches, the tap does
        // nothing.
        if ((custom = MainPage.Current.PidManager.PidList.OfType<CustomPID>().Where(p => p.Mode == item.Mode && p.Pid == item.Pid).FirstOrDefault()) != null)
            Shell.Current.Navigation.PushAsync(new SettingsSensorCustom(), new Dictionary<string, object>()
            {
                { "SharedPID", custom },
            });
        else if ((stringPid = MainPage.Current.PidManager.PidList.OfType<StringPID>().Where(p => p.Mode == item.Mode && p.Pid == item.Pid).FirstOrDefault()) != null)
            Shell.Current.Navigation.PushAsync(new SettingsSensorInfo(), new Dictionary<string, object>()
            {
                { "SharedPID", stringPid },
            });
        else if ((numPid = MainPage.Current.PidManager.PidList.OfType<NumericPID>().Where(p => p.Mode == item.Mode && p.Pid == item.Pid).FirstOrDefault()) != null)
            Shell.Current.Navigation.PushAsync(new SettingsSensorArray(), new Dictionary<string, object>()
            {
                { "SharedPID", numPid },
                { "ForDataLogger", Model.ForDataLogger }
            });
        else if ((bitArrayPid = MainPage.Current.PidManager.PidList.OfType<BitArrayPID>().Where(p => p.Mode == item.Mode && p.Pid == item.Pid).FirstOrDefault()) != null)
            Shell.Current.Navigation.PushAsync(new SettingsSensorArray(), new Dictionary<string, object>() { { "SharedPID", bitArrayPid } });
    }
    private void GridEditable_Tapped(object sender, TapEventArgs e)
    {
        ((VisualElement)e.Sender).GetVisualTreeDescendants()
            .OfType<BoxView>().First().Color = Shared.PrimaryColor;
    }
    private void Grid_Down(object sender, DownUpEventArgs e)
    {
        // The luminosity is the fractional second since LaunchTime, halved, plus 0.5, giving a
        // value from 0.5 up to just under 1. For example, 12.4 s gives 0.4 / 2 + 0.5 = 0.7.
        // First() throws if no Label has a set WidthRequest and InputTransparent.
        if (!Model.ActiveOnly) 
            if (((VisualElement)e.Sender).GetVisualTreeDescendants().OfType<Label>().Where(p => p.WidthRequest != -1 && p.InputTransparent).First()
            .GetVisualTreeAncestors().OfType<Grid>().First().InputTransparent == false)
                ((VisualElement)e.Sender).GetVisualTreeDescendants()
                    .OfType<BoxView>().First().Color = Shared.PrimaryColor.WithLuminosity((float)((((DateTime.Now - Shared.LaunchTime).TotalSeconds % 1) / 2) + 0.5d));

        ((VisualElement)e.Sender).GetVisualTreeDescendants()
            .OfType<BoxView>().First().Color = Shared.PrimaryColor;
    }
    /// <summary>
    /// Releasing the press clears the tint set on press, tap or long press.
    /// </summary>
    private void Grid_Up(object sender, DownUpEventArgs e)
    {
        ((VisualElement)e.Sender).GetVisualTreeDescendants()
            .OfType<BoxView>().First().Color = Colors.Transparent;
    }

    #endregion

    #region Private Event Handlers
    private void btnEnable_Clicked(object sender, EventArgs e)
    {
        // This acts only on the sensors the current list shows. Reload then re-reads their rows.
        MainPage.Current.PidManager.SetEnabled(Model.Sensors.Select(s => s.Sensor), true);
        Model.Reload();
    }

    private void btnDisable_Clicked(object sender, EventArgs e)
    {
        MainPage.Current.PidManager.SetEnabled(Model.Sensors.Select(s => s.Sensor), false);
        Model.Reload();
    }

    private void btnExport_Tapped(object sender, EventArgs e)
    {
    }

    private void btnImport_Tapped(object sender, EventArgs e)
    {
    }

    private void btnTestSupported_Tapped(object sender, EventArgs e)
    {
    }

    private void btnResetRoles_Tapped(object sender, EventArgs e)
    {
    }

    private void btnEnableAllSensors_Tapped(object sender, EventArgs e)
    {
        // Unlike the buttons above, this enables every PID PidManager holds, whatever the list
        // shows.
        MainPage.Current.PidManager.SetEnabled(MainPage.Current.PidManager.PidList, true);
        Model.Reload();
    }
    #endregion

    #region Private Methods

    private void AddNewPid()
    {
    }

    private void DeleteAllCustomSensors()
    {
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
    }

    #endregion

    #region Properties

    /// <summary>
    /// The setter also makes the model the page's BindingContext, so replacing it rebinds the XAML.
    /// </summary>
    internal PidListModel Model { get => model; private set => BindingContext = model = value; }
    /// <summary>
    /// An empty model is present before the forward load finishes, so Reload and the gesture
    /// handlers have something to read.
    /// </summary>
    PidListModel model = new();

    #endregion
}
