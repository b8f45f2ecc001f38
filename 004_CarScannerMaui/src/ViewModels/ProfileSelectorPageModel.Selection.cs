using System.ComponentModel;
using CarScannerMaui.OBD2;
using CarScannerMaui.ProfilesV2;

namespace CarScannerMaui.ViewModels {
    /// <summary>
    /// The profile selector page's side: the brand hint, the search text, sorting, and the
    /// selection, which makes the profile the selected one and, with the car connected, tests
    /// its sensors against the car and reports each.
    /// </summary>
    partial class ProfileSelectorPageModel {
        public ProfileSelectorPageModel() : this(new ProfileV2Model(), "") {
            PropertyChanged += (_, e) => {
                if (e.PropertyName == nameof(Profiles) && ShouldSort && Profiles.Count > 1)
                    Profiles = [.. Profiles.OrderBy(p => p.SelectorText)];
            };
        }

        /// <summary>Shows the brand's profiles.</summary>
        public void LoadHint(string brand) {
            Brand = brand;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Brand)));
            UpdateProfiles();
        }

        public bool ShouldSort { get; set; }

        /// <summary>The search text handed in by the caller; it filters like typed text.</summary>
        public string SearchString {
            get => _Filter;
            set => Filter = value ?? "";
        }

        public void OnNavigatedTo() => UpdateProfiles();

        public OBDReaderProfileV2? SelectedProfile {
            get => field;
            set {
                if (value == null || ReferenceEquals(value, field))
                    return;
                field = value;
                ProfileV2Model.SelectProfile(value);
                // Rows re-read the selection mark.
                Profiles = [.. Profiles];
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Profiles)));
                TestSelectedProfile(value);
            }
        }

        /// <summary>The supported-sensors test's progress and result, one line per sensor.</summary>
        public string TestStatus {
            get => field ?? "";
            private set {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TestStatus)));
            }
        }

        async void TestSelectedProfile(OBDReaderProfileV2 profile) {
            var scanner = new OBD2Scanner();
            if (!scanner.PerformScanError_Recovery()) {
                TestStatus = Localization.GetTranslation("profile_TestNotConnected");
                return;
            }
            var progress = new Progress<int>(p => TestStatus = string.Format(Localization.GetTranslation("profile_TestRunning"), Math.Min(p, 100)));
            try {
                await ProfileSupportedPidsTester.InternalTest(profile.Profile, scanner, this, CancellationToken.None, InProgress: progress);
            } catch (Exception ex) {
                TestStatus = ex.Message;
                return;
            }
            await Task.Delay(100);
            TestStatus = string.Join(Environment.NewLine, profile.Profile.GetSupportedPIDs().Select(p =>
                p.Name + ": " + (p.FloatValue.HasValue ? p.FormatValue() : Localization.GetTranslation("profile_NoAnswer"))));
        }
    }
}
