// Stand-in for the Essentials that Android / iOS provide (Preferences, FileSystem, AppInfo,
// DeviceInfo, Clipboard, Launcher, Share, FilePicker, Connectivity, HapticFeedback): plain implementations on this
// machine, installed through MAUI's own internal static hooks.
using System.Globalization;
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace HeadlessHost;

/// <summary>Preferences kept in one JSON file: shared name, then key, then value as text.</summary>
internal sealed class FilePreferences : IPreferences
{
    private readonly string _path;
    private readonly object _gate = new();
    private readonly Dictionary<string, Dictionary<string, string>> _stores;

    public FilePreferences(string path)
    {
        _path = path;
        _stores = File.Exists(path)
            ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(path)) ?? new()
            : new();
    }

    public bool ContainsKey(string key, string? sharedName = null)
    {
        lock (_gate)
            return Store(sharedName).ContainsKey(key);
    }

    public void Remove(string key, string? sharedName = null)
    {
        lock (_gate)
        {
            if (Store(sharedName).Remove(key))
                Save();
        }
    }

    public void Clear(string? sharedName = null)
    {
        lock (_gate)
        {
            Store(sharedName).Clear();
            Save();
        }
    }

    public void Set<T>(string key, T value, string? sharedName = null)
    {
        lock (_gate)
        {
            if (value is null)
                Store(sharedName).Remove(key);
            else
                Store(sharedName)[key] = ToText(value);
            Save();
        }
    }

    public T Get<T>(string key, T defaultValue, string? sharedName = null)
    {
        lock (_gate)
        {
            if (!Store(sharedName).TryGetValue(key, out var text))
                return defaultValue;
            return (T)FromText(text, typeof(T));
        }
    }

    private Dictionary<string, string> Store(string? sharedName)
    {
        var name = sharedName ?? "";
        if (!_stores.TryGetValue(name, out var store))
            _stores[name] = store = new Dictionary<string, string>();
        return store;
    }

    private void Save()
    {
        var temp = _path + ".tmp";
        File.WriteAllText(temp, JsonSerializer.Serialize(_stores, new JsonSerializerOptions { WriteIndented = true }));
        File.Move(temp, _path, overwrite: true);
    }

    private static string ToText(object value) => value switch
    {
        string s => s,
        DateTime d => d.ToBinary().ToString(CultureInfo.InvariantCulture),
        DateTimeOffset o => o.ToString("o", CultureInfo.InvariantCulture),
        bool or int or long or double or float or decimal => Convert.ToString(value, CultureInfo.InvariantCulture)!,
        _ => throw new NotSupportedException($"Preferences cannot store {value.GetType().Name}."),
    };

    private static object FromText(string text, Type type)
    {
        if (type == typeof(string))
            return text;
        if (type == typeof(DateTime))
            return DateTime.FromBinary(long.Parse(text, CultureInfo.InvariantCulture));
        if (type == typeof(DateTimeOffset))
            return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        if (type == typeof(bool) || type == typeof(int) || type == typeof(long) || type == typeof(double)
            || type == typeof(float) || type == typeof(decimal))
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        throw new NotSupportedException($"Preferences cannot read {type.Name}.");
    }
}

internal sealed class FolderFileSystem : IFileSystem
{
    private readonly string _packageFolder;

    public FolderFileSystem(string dataFolder, string packageFolder)
    {
        AppDataDirectory = Directory.CreateDirectory(Path.Combine(dataFolder, "AppData")).FullName;
        CacheDirectory = Directory.CreateDirectory(Path.Combine(dataFolder, "Cache")).FullName;
        _packageFolder = packageFolder;
    }

    public string CacheDirectory { get; }

    public string AppDataDirectory { get; }

    public Task<Stream> OpenAppPackageFileAsync(string filename) =>
        Task.FromResult<Stream>(File.OpenRead(PackagePath(filename)));

    public Task<bool> AppPackageFileExistsAsync(string filename) =>
        Task.FromResult(File.Exists(PackagePath(filename)));

    private string PackagePath(string filename) =>
        Path.Combine(_packageFolder, filename.Replace('\\', '/').TrimStart('/'));
}

internal sealed class PlainAppInfo : IAppInfo
{
    public PlainAppInfo(string name, string version)
    {
        Name = name;
        VersionString = version;
        BuildString = version;
        Version = Version.TryParse(version, out var parsed) ? parsed : new Version(0, 0);
        PackageName = "headless." + new string(name.ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());
    }

    public string PackageName { get; }
    public string Name { get; }
    public string VersionString { get; }
    public Version Version { get; }
    public string BuildString { get; }
    /// <summary>
    /// The theme is fixed at Light, where the platform reports the system's current theme.
    /// </summary>
    public AppTheme RequestedTheme => AppTheme.Light;
    public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
    public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;

    public void ShowSettingsUI() => Console.WriteLine("[settings] the app's system settings were asked for");
}

internal sealed class PlainDeviceInfo : IDeviceInfo
{
    public PlainDeviceInfo(string platform)
    {
        Platform = DevicePlatform.Create(platform);
    }

    public string Model => "Headless";
    public string Manufacturer => "Headless";
    public string Name => "Headless device";
    public string VersionString => Environment.OSVersion.Version.ToString();
    public Version Version => Environment.OSVersion.Version;
    public DevicePlatform Platform { get; }
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

internal sealed class MemoryClipboard : IClipboard
{
    private string? _text;

    public bool HasText => !string.IsNullOrEmpty(_text);

    public event EventHandler<EventArgs>? ClipboardContentChanged;

    public Task SetTextAsync(string? text)
    {
        _text = text;
        Console.WriteLine("[clipboard] " + (text ?? "(cleared)"));
        ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
        return Task.CompletedTask;
    }

    public Task<string?> GetTextAsync() => Task.FromResult(_text);
}

internal sealed class PrintingLauncher : ILauncher
{
    /// <summary>
    /// Every URI counts as openable and every open as done; on a device these give false when no
    /// app handles the URI.
    /// </summary>
    public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);

    public Task<bool> OpenAsync(Uri uri)
    {
        Console.WriteLine("[launcher] open " + uri);
        return Task.FromResult(true);
    }

    public Task<bool> OpenAsync(OpenFileRequest request)
    {
        Console.WriteLine("[launcher] open file " + request.File?.FullPath);
        return Task.FromResult(true);
    }

    public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
}

internal sealed class PrintingShare : IShare
{
    public Task RequestAsync(ShareTextRequest request)
    {
        Console.WriteLine($"[share] text title=\"{request.Title}\" subject=\"{request.Subject}\" text=\"{request.Text}\" uri={request.Uri}");
        return Task.CompletedTask;
    }

    public Task RequestAsync(ShareFileRequest request)
    {
        Console.WriteLine($"[share] file title=\"{request.Title}\" {request.File?.FullPath}");
        return Task.CompletedTask;
    }

    public Task RequestAsync(ShareMultipleFilesRequest request)
    {
        var files = string.Join(", ", request.Files?.Select(f => f.FullPath) ?? Enumerable.Empty<string>());
        Console.WriteLine($"[share] files title=\"{request.Title}\" {files}");
        return Task.CompletedTask;
    }
}

/// <summary>Picks the file named by HEADLESS_PICK_FILE, or none.</summary>
internal sealed class EnvironmentFilePicker : IFilePicker
{
    public Task<FileResult?> PickAsync(PickOptions? options = null) => Task.FromResult(Pick());

    /// <summary>
    /// At most one file comes back, where the platform picker lets the user choose several.
    /// </summary>
    public Task<IEnumerable<FileResult?>> PickMultipleAsync(PickOptions? options = null)
    {
        var picked = Pick();
        return Task.FromResult<IEnumerable<FileResult?>>(picked == null ? Array.Empty<FileResult?>() : new[] { picked });
    }

    private static FileResult? Pick()
    {
        var path = Environment.GetEnvironmentVariable("HEADLESS_PICK_FILE");
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            Console.WriteLine("[filepicker] no file chosen" + (string.IsNullOrEmpty(path) ? " (HEADLESS_PICK_FILE is not set)" : $" ({path} does not exist)"));
            return null;
        }
        var full = Path.GetFullPath(path);
        Console.WriteLine("[filepicker] picked " + full);
        // The content type is given here: MAUI's own lookup by extension is not on this platform.
        return new FileResult(full, "application/octet-stream");
    }
}

internal sealed class AlwaysOnlineConnectivity : IConnectivity
{
    /// <summary>
    /// This is fixed as online over Ethernet, and ConnectivityChanged is never raised, unlike the
    /// platform, which raises it when the network changes.
    /// </summary>
    public IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.Ethernet };

    public NetworkAccess NetworkAccess => NetworkAccess.Internet;

    public event EventHandler<ConnectivityChangedEventArgs>? ConnectivityChanged;
}

/// <summary>Haptic feedback printed as a line (no vibration motor here).</summary>
internal sealed class PrintingHapticFeedback : IHapticFeedback
{
    public bool IsSupported => true;

    public void Perform(HapticFeedbackType type) => Console.WriteLine($"[haptics] {type}");
}
