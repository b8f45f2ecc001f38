using System.ComponentModel;
using System.Reflection;

namespace CarScannerMaui.Settings
{
    /// <summary>
    /// The settings the backup and ABRP jobs use: the store's keys that a backup carries (the
    /// properties marked [Backupable]), a reload after a restore, and the ABRP settings group.
    /// </summary>
    public partial class SharedSettings
    {
        /// <summary>
        /// The Preferences keys of the settings marked [Backupable], on the store and on its
        /// setting groups (ABRP).
        /// </summary>
        public static string[] BackupPreferenceKeys =>
            new[] { typeof(SharedSettings) }.Concat(typeof(SharedSettings).GetNestedTypes())
                .SelectMany(type => type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                .Where(property => property.IsDefined(typeof(BackupableAttribute)) && property.CanWrite)
                .Select(property => KeyPrefix + property.Name)
                .Distinct()
                .ToArray();

        /// <summary>
        /// Drops the values kept in memory (unsaved changes too), so the next read comes from
        /// Preferences, and tells every binding that all values may have changed.
        /// </summary>
        public void Reload()
        {
            lock (values)
            {
                values.Clear();
                changed.Clear();
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        private AbrpSettings? abrp;

        /// <summary>The ABRP settings page's group (bound as ABRP.AbrpTelemetryAPI and the like).</summary>
        public AbrpSettings ABRP => abrp ??= new AbrpSettings(Key == null ? this : Instance);

        /// <summary>
        /// The ABRP settings, kept in the same store under their own names. Raises PropertyChanged
        /// when the store changes one of them.
        /// </summary>
        public sealed class AbrpSettings : INotifyPropertyChanged
        {
            private readonly SharedSettings store;

            public event PropertyChangedEventHandler? PropertyChanged;

            internal AbrpSettings(SharedSettings store)
            {
                this.store = store;
                store.PropertyChanged += (_, e) => PropertyChanged?.Invoke(this, e);
            }

            /// <summary>Live values and location go to ABRP while this is on.</summary>
            [Backupable]
            public bool AbrpTelemetryAPI { get => store.Get(false); set => store.Set(value); }

            [Backupable]
            public bool AbrpEvNotifyAPI { get => store.Get(false); set => store.Set(value); }

            [Backupable]
            public string AbrpCarModel { get => store.Get(""); set => store.Set(value); }

            /// <summary>The user's vehicle token, sent in each batch.</summary>
            [Backupable]
            public string AbrpToken { get => store.Get(""); set => store.Set(value); }

            /// <summary>The app's ABRP API key, sent in the Authorization header.</summary>
            public string AbrpApiKey { get => store.Get(""); set => store.Set(value); }

            /// <summary>Where the telemetry batches are posted.</summary>
            public string AbrpTelemetryUrl { get => store.Get("http://127.0.0.1:5080/2/app/tlm"); set => store.Set(value); }
        }
    }
}
