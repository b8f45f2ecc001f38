namespace CarScannerMaui.Common;

/// <summary>A file on this device, as a picker hands it over (for example a backup to restore).</summary>
public sealed class FileSystemElement
{
    public FileSystemElement(string path)
    {
        Path = path;
    }

    public string Path { get; }

    public bool Exists => File.Exists(Path);

    public long Length => Exists ? new FileInfo(Path).Length : 0;
}

/// <summary>The connection settings file's type code (the leading 4 bytes of Connection.bin).</summary>
public static class Connection
{
    public const int TypeCode = 1;
}
