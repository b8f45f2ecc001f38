using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2.PIDS;
using Newtonsoft.Json;

namespace CarScannerMaui.Dashboard.Models
{
    /// <summary>
    /// The sensor a tile shows (PID_Id is the J1979 mode-01 sensor number: 0x0C engine speed...) and the running
    /// statistics of its values since the tile started: last, minimum, maximum, average, and the axis range.
    /// </summary>
    public partial class DashboardItemDataSource
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        private double last, min = double.NaN, max = double.NaN, sum;
        private long count;

        [JsonIgnore]
        public IPIDFloatValue? PID => PIDsLocator.GetPIDByCommandKey("01" + PID_Id.ToString("X2"), false);

        /// <summary>The newest value; setting it updates the minimum, maximum and average.</summary>
        [JsonIgnore]
        public double LastChangedFloatValue
        {
            get => last;
            set
            {
                last = value;
                if (double.IsNaN(value) || double.IsInfinity(value))
                    return;
                count++;
                sum += value;
                if (double.IsNaN(min) || value < min) { min = value; Raise(nameof(ActualMinFloatValue)); Raise(nameof(AgregateMinimum)); Raise(nameof(MinText)); Raise(nameof(MainYAxisMinimum)); }
                if (double.IsNaN(max) || value > max) { max = value; Raise(nameof(ActualMaxFloatValue)); Raise(nameof(AgregateMaximum)); Raise(nameof(MaxText)); Raise(nameof(MainYAxisMaximum)); }
                Raise();
                Raise(nameof(AvgText));
            }
        }

        [JsonIgnore] public double ActualMinFloatValue => double.IsNaN(min) ? 0 : min;
        [JsonIgnore] public double ActualMaxFloatValue => double.IsNaN(max) ? 0 : max;
        [JsonIgnore] public double AgregateMinimum => ActualMinFloatValue;
        [JsonIgnore] public double AgregateMaximum => ActualMaxFloatValue;
        [JsonIgnore] public double Average => count == 0 ? 0 : sum / count;

        [JsonIgnore] public string MinText => count == 0 ? "-" : ActualMinFloatValue.ToString("0.##", CultureInfo.CurrentCulture);
        [JsonIgnore] public string MaxText => count == 0 ? "-" : ActualMaxFloatValue.ToString("0.##", CultureInfo.CurrentCulture);
        [JsonIgnore] public string AvgText => count == 0 ? "-" : Average.ToString("0.##", CultureInfo.CurrentCulture);

        [JsonIgnore] public string MainYAxisUnits => (PID as IPIDWithUnits)?.Units ?? "";
        [JsonIgnore] public string SecondaryYAxisUnits => MainYAxisUnits;

        /// <summary>The chart's axis spans the values seen so far.</summary>
        [JsonIgnore] public double MainYAxisMinimum => ActualMinFloatValue;
        [JsonIgnore] public double MainYAxisMaximum => ActualMaxFloatValue;
        [JsonIgnore] public double SecondaryYAxisMinimum => MainYAxisMinimum;
        [JsonIgnore] public double SecondaryYAxisMaximum => MainYAxisMaximum;

        private void Raise([CallerMemberName] string name = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
