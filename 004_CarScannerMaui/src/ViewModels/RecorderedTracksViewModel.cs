using CarScannerMaui.DataRecorder;
using System.Collections.ObjectModel;
using System.ComponentModel;


namespace CarScannerMaui.ViewModels
{
    public class RecorderedTracksViewModel : INotifyPropertyChanged
    {
        public RecorderedTracksViewModel()
        {
        }
        bool _IsSelectionMode = false;
        public bool IsSelectionMode
        {
            set {
                if(_IsSelectionMode != value) {
                    _IsSelectionMode = value;
                    PropertyChanged?.Invoke(this, new(nameof(IsSelectionMode)));
                }
            }
        }
        ObservableCollection<FileToRecordProxy> _RecorderedTracks = [];
        public ObservableCollection<FileToRecordProxy> RecorderedTracks => _RecorderedTracks;
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Loads list of trips using V2 algorithm (file system scan with fast fallback strategies)
        /// </summary>
        public void LoadListV2()
        {
            var iCar = Backend.Car;
            if (iCar == null) {
                _RecorderedTracks.Clear();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RecorderedTracks)));
                return;
            }

            // Clear existing collection before bulk update
            _RecorderedTracks.Clear();

#if IOS
            MigrateFiles_iOS();
#endif
            {
                var files = Directory.GetFiles(Preferences.AppFolder()).Where(p => Path.GetExtension(p) == ".csrec").ToList();
                files.Sort((d1, d2) => string.Compare(Path.GetFileNameWithoutExtension(d2), Path.GetFileNameWithoutExtension(d1)));
                // The ListView doesn't work well with bulk updates.  So you need to assembly a collection here
                // and do a single GUI Update.
                List<FileToRecordProxy> fileToRecordProxies = [];
                foreach (var d in files)
                {
                    var record_name = Path.GetFileNameWithoutExtension(d);
                    var record_split = record_name.Split('_');
                    if (record_split.Length >= 3)
                    {
                        if (!iCar.MatchRecordCarSimple(record_split[1]))
                            continue;

                        var fileToRecordProxy = new FileToRecordProxy(FileToRecordProxy.eSource.App) {
                            Name = record_name,
                        };

                        fileToRecordProxies.Add(fileToRecordProxy);

                        // Yield to save freezing the UI.
                        System.Threading.Thread.Yield();
                    }
                }
                App.Current.Dispatcher.Dispatch(() => {
                    _RecorderedTracks = [.. fileToRecordProxies];
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RecorderedTracks)));
                });
            }
        }

#if IOS
        void MigrateFiles_iOS() {
            {
                // Migrate from Documents folder (legacy pre-.NET 10 versions).
                Directory.CreateDirectory(Preferences.AppFolder());

                // Use old file storage if there are files to load.
                var files = Directory
                    .GetFiles(MauiProgram.AppUnityBackend.GetPublicDocuments())
                    .Where(p => Path.GetExtension(p) == ".csrec")
                    .Where(p => !Path.GetFileNameWithoutExtension(p).StartsWith("Temp_")).ToList();
                if (files.Count > 0)
                    Profile.FileProfile.MoveLocalStorageFiles();
            }
        }
#endif
    }
}
