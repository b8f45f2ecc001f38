/*
 * Popup that lets the user choose a start and end date-time, each from a date picker plus a list
 * of fixed clock times, and reports the pair through PeriodSelected on confirm.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace CarScannerMaui.DriveCyclesV2;

public partial class DateTimeIntervalSelectorPopup : ContentView
{
    public event EventHandler<(DateTime, DateTime)> PeriodSelected;

    public DateTimeIntervalSelectorPopup(DateTime startDate, DateTime currentFrom, DateTime currentTo)
    {
        InitializeComponent();

        timeStart.ItemsSource = times;
        // Both time lists start at entry 36 unless a current bound is given below.
        timeStart.SelectedItem = times[36];
        timeFinish.ItemsSource = times;
        timeFinish.SelectedItem = times[36];
        
        dateStart.MinimumDate = startDate;
        dateStart.MaximumDate = DateTime.Today;
        // A default bound falls back to today; both pickers allow startDate up to today.
        dateStart.Date = currentFrom.Date != default ? currentFrom.Date : DateTime.Today;
        dateFinish.MinimumDate = startDate;
        dateFinish.MaximumDate = DateTime.Today;
        dateFinish.Date = currentTo.Date != default ? currentTo.Date :DateTime.Today;
        
        if (currentFrom != default)
        {
            // First throws if the bound's hour and minute match no entry in times.
            timeStart.SelectedItem = times.First(t => t.Hours == currentFrom.Hour && t.Minutes == currentFrom.Minute);
        }

        if (currentTo != default)
        {
            timeFinish.SelectedItem = times.First(t => t.Hours == currentTo.Hour && t.Minutes == currentTo.Minute);
        }
    }

    void SettingsButton_Tapped(object sender, EventArgs e)
    {
        // The yyyy-MM-dd date is joined with the time entry's text and parsed with the invariant
        // culture so the device locale cannot change the result.
        var newFrom = DateTime.Parse($"{dateStart.Date:yyyy-MM-dd} {timeStart.SelectedItem.ToString()}", CultureInfo.InvariantCulture);
        var newTo = DateTime.Parse($"{dateFinish.Date:yyyy-MM-dd} {timeFinish.SelectedItem.ToString()}", CultureInfo.InvariantCulture);
        if (PeriodSelected is not null)
            PeriodSelected(this, (newFrom, newTo));
    }
}
