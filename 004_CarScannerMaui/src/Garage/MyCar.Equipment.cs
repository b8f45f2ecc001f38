using SQLite;

namespace CarScannerMaui.Garage
{
    /// <summary>The rest of the car row: selection, description, equipment and consumption circuits (JSON), colours; and its stats (not stored).</summary>
    public partial class MyCar
    {
        public MyCar()
        {
        }

        /// <summary>A copy of the row's stored values.</summary>
        public MyCar(MyCar other)
        {
            // Only the stored columns are copied. Graphics starts null and graphics_is_loading
            // starts false in the copy.
            ID = other.ID;
            Name = other.Name;
            Year = other.Year;
            SettingsString = other.SettingsString;
            IsSelected = other.IsSelected;
            Description = other.Description;
            StartupRead = other.StartupRead;
            Equipement = other.Equipement;
            Circuits = other.Circuits;
            ColorDetected = other.ColorDetected;
            GeneratedColor1 = other.GeneratedColor1;
            GeneratedColor2 = other.GeneratedColor2;
        }

        [Column("is_selected")]
        public bool IsSelected
        {
            get => field;
            set
            {
                // The change is raised on every set, even when the value is the same.
                field = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        [Column("description")]
        public string Description
        {
            // A null stored value reads as "", so callers never see null.
            get => field ?? "";
            set
            {
                field = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        [Column("startup_read")]
        public bool StartupRead { get; set; }

        /// <summary>
        /// The column name comes from the attribute, so renaming the property keeps the stored
        /// "equipment" column.
        /// </summary>
        [Column("equipment")]
        public string Equipement { get; set; } = "";

        /// <summary>The consumption figures per driving circuit (city, highway), JSON.</summary>
        [Column("circuits")]
        public string Circuits { get; set; } = "{}";

        [Column("color_detected")]
        public bool ColorDetected { get; set; }

        [Column("color1")]
        public string GeneratedColor1 { get; set; } = "";

        [Column("color2")]
        public string GeneratedColor2 { get; set; } = "";

        /// <summary>
        /// Not stored, and filled in after loading. It is null until the stats exist.
        /// </summary>
        [Ignore]
        public CarStats? Graphics { get; set; }

        [Ignore]
        public bool graphics_is_loading { get; set; }
    }
}
