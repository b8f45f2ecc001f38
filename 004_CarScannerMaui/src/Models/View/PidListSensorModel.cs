using System.ComponentModel;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Models.View
{
    /// <summary>A row of the settings sensors list: a sensor and whether its profile enables it.</summary>
    public class PidListSensorModel : INotifyPropertyChanged
    {
        public PidListSensorModel(PID pid)
        {
            Sensor = pid;
            Mode = pid is CustomPID custom ? custom.Mode : pid.Mode;
            Pid = pid.Pid;
        }

        public PID Sensor { get; }

        public string Mode { get; }

        public string Pid { get; }

        public string Name => Sensor.Name;

        public string ShortName => Sensor.ShortName;

        public bool IsCustom => Sensor is CustomPID;

        /// <summary>The profile enables the sensor; setting it saves the profile.</summary>
        public bool Enabled
        {
            get => MainPage.Current.PidManager.IsEnabled(Sensor);
            set
            {
                if (value == Enabled)
                    return;
                MainPage.Current.PidManager.SetEnabled([Sensor], value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Enabled)));
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;
    }

    /// <summary>The app's look and start time, as the lists' row highlight uses them.</summary>
    public static class Shared
    {
        public static Color PrimaryColor =>
            Application.Current?.Resources.TryGetValue("PrimaryColor", out var color) == true && color is Color primary ? primary : Color.FromArgb("#1565C0");

        public static DateTime LaunchTime { get; } = System.Diagnostics.Process.GetCurrentProcess().StartTime;
    }
}

namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>The service byte of a sensor's request ("01" for the mode-01 sensors); a custom sensor has its own Mode.</summary>
    public static class PIDModeExtensions
    {
        extension(PID pid)
        {
            public string Mode => pid.Request.Length >= 2 ? pid.Request[..2] : "";
        }
    }
}
