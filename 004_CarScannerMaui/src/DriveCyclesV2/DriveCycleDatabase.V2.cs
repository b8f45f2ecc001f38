using SQLite;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Storage;

namespace CarScannerMaui.DriveCyclesV2
{
    public sealed partial class DriveCycleDatabase
    {
        public const int CurrentSchemaVersion = 1; // V2 schema version (starts here)
        private static Lazy<DriveCycleDatabase> _lazy = new(() => new DriveCycleDatabase());

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Reset()
        {
            _lazy = new Lazy<DriveCycleDatabase>(() => new DriveCycleDatabase());
        }
        public static string GetDBPath {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var directory = FileSystem.AppDataDirectory;
                var dbPath = Path.Combine(FileSystem.AppDataDirectory, "drivecyclesv2.db");

                // SQLite-net requires the *folder* to exist and be writable by the app.
                // Some platforms (macOS sandbox / CI) may not have created AppDataDirectory for you.
                Directory.CreateDirectory(directory);
                
                # if MACCATALYST
                directory = Path.Combine(directory, "Library", "DriveCyclesV2");
                Directory.CreateDirectory(directory);
                #endif
                
                return dbPath;
            }
        }

        public static DriveCycleDatabase Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _lazy.Value;
        }
        public SQLiteAsyncConnection Connection
        {
            get => _connection;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => _connection = value;
        }
        private readonly SemaphoreSlim _initGate = new(1, 1);
        private bool _initialized;
        private SQLiteAsyncConnection _connection;
        private readonly SemaphoreSlim _backupGate = new(1, 1);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DriveCycleDatabase()
        {
            _connection = new SQLiteAsyncConnection(GetDBPath,SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
          // SQLite settings for write stability (WAL, pageSize, etc.)  // NOTE:pageSize must be set before schema creation (first connection to new DB)
          ConfigureConnection(_connection);
    }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private static void TryDeleteFile(string path)
        {
            try { if (File.Exists(path)) File.Delete(path); } catch { }
        }
    }
}
