/*
 * Maps one saved car to a row of the cars table through the SQLite attributes.
 * LoadFromCurrentSettings snapshots the app's current settings into SettingsString as exported
 * text. It does not write the row itself, so the snapshot is stored only when the object is saved.
 */
using SQLite;
using System.ComponentModel;

namespace CarScannerMaui.Garage
{
    /// <summary>
    /// Row of the "cars" table. Name and Year raise PropertyChanged so bound views refresh; ID and
    /// SettingsString change without notice.
    /// </summary>
    [Table("cars")]
    public partial class MyCar : INotifyPropertyChanged
    {
        /// <summary>
        /// SQLite assigns the value on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public long ID { get; set; }

        private string _Name;
        [NotNull, Column("name")]
        public string Name
        {
            get => _Name;
            set
            {
                // The event fires on every set, even when the new value equals the old one.
                _Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        private int _Year;
        [NotNull, Column("year")]
        public int Year
        {
            get => _Year;
            set
            {
                _Year = value;
                OnPropertyChanged(nameof(Year));
            }
        }

        [Column("settings_string")]
        public string SettingsString { get; set; }

        private void OnPropertyChanged(string name)
        {
            // With no subscribers the event is null, so nothing is raised.
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public async Task<Tuple<bool, string>> LoadFromCurrentSettings()
        {
            Preferences.StatePreferences currentSettings = Preferences.GetCurrentSettings();
            // The export runs on a thread-pool thread so the caller is not blocked. The settings
            // are read at call time, so later changes are not reflected.
            SettingsString = await Task.Run(currentSettings.ExportToString);
            // The result is always true with an empty message. If the export throws, the exception
            // comes out of the await instead.
            return Tuple.Create<bool, string>(true, "");
        }
    }
}
