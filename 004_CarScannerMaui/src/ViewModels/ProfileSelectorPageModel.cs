/*
 * Keeps one brand's profiles that match a typed text filter. The constructor loads them once. Each
 * change to Filter waits 200 ms and reloads only if no newer text arrived in the meantime. A
 * reload filters on a worker thread under a lock, then, on the UI dispatcher, replaces Profiles
 * with a new collection and raises PropertyChanged for it.
 */
using CarScannerMaui.ProfilesV2;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CarScannerMaui.ViewModels {
    partial class ProfileSelectorPageModel: INotifyPropertyChanged {
        public event PropertyChangedEventHandler? PropertyChanged;
        public string Brand {get; private set; } = "Unknown";
        public ObservableCollection<OBDReaderProfileV2> Profiles { get; private set; } = [];
        ProfileV2Model model;

        public ProfileSelectorPageModel(ProfileV2Model model, string brand) {
            this.model = model;
            Brand = brand;
            UpdateProfiles();
        }
        string _Filter = "";
        object lock_obj = new();
        public string Filter {
            set {
                if(_Filter != value) {
                    _Filter = value;
                    WaitForFilterChanged();
                }
            }
        }
        /// <summary>
        /// Wait for search text change; skips previous and gives time to user to finish writing the filter
        /// </summary>
        async void WaitForFilterChanged() {
            // The snapshot debounces typing. If "a" and then "ab" arrive within 200 ms, the first
            // wait sees "ab" != "a" and skips, so only the second call reloads.
            string text_filter = _Filter;
            await Task.Delay(200);
            if(text_filter == _Filter) {
                UpdateProfiles();
            }
        }
        async void UpdateProfiles() {
            await Task.Run(() => {
                lock(lock_obj) {
                    // Profiles with a null ProfileBrandName are always dropped. An empty filter
                    // keeps all the rest, since Contains with an empty string is true.
                    var filtered = model.GetProfilesForBrand(Brand).Where(p => p.ProfileBrandName != null && (
                    p.ProfileBrandName.ToLower().Contains(_Filter.ToLower()) ||
                    p.Profile.ProfileModelName.ToLower().Contains(_Filter.ToLower()) ||
                    p.Profile.ProfileEngineName.ToLower().Contains(_Filter.ToLower()) ||
                    p.Profile.ProfileGear.ToLower().Contains(_Filter.ToLower()))).ToList();
                    App.Current.Dispatcher.Dispatch(() => {
                        Profiles = [.. filtered];
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Profiles)));
                    });
                }
            });
        }
    }
}
