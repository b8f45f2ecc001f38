using CarScannerMaui.Settings.SettingsProperties;

namespace CarScannerMaui.Settings
{
    /// <summary>The settings pages' members of the store: the connection choice as the pages set it,
    /// the live-change signal they listen to, and the contact form's address.</summary>
    public partial class SharedSettings
    {
        /// <summary>The adapter link the user chose on the connection page (the store's ConnectionType), saved at once.</summary>
        public static ConnectionTypes RequestedConnection
        {
            get => Instance.ConnectionType;
            set
            {
                Instance.ConnectionType = value;
                Instance.Save();
            }
        }

        /// <summary>Where the contact form is sent (the remote-services stand-in on this machine by default).</summary>
        public string ContactDeveloperUrl { get => Get("http://127.0.0.1:5080/contact-developer"); set => Set(value); }

        /// <summary>The settings whose change the open settings pages show at once.</summary>
        public static class SettingsLiveData
        {
            public static MenuSettingsLiveProperty MenuSettingsLiveProperty { get; } = new(Instance);
        }
    }
}

namespace CarScannerMaui.Settings.SettingsProperties
{
    /// <summary>Raises PropertyChanged with the setting's name whenever a value of the store changes.</summary>
    public sealed class MenuSettingsLiveProperty
    {
        public sealed class EventData : EventArgs
        {
            public EventData(string name) => Name = name;

            public string Name { get; }
        }

        public event EventHandler<EventData>? PropertyChanged;

        internal MenuSettingsLiveProperty(SharedSettings store)
        {
            store.PropertyChanged += (sender, e) => PropertyChanged?.Invoke(this, new EventData(e.PropertyName ?? ""));
        }
    }
}

namespace CarScannerMaui.Settings
{
    public partial class SharedSettings
    {
        /// <summary>The help page an answer links to (the remote-services stand-in by default).</summary>
        public string HelpPageUrl { get => Get("http://127.0.0.1:5080/help"); set => Set(value); }
    }
}
