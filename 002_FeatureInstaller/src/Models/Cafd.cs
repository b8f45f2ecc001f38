namespace FeatureInstaller.Models;

/// <summary>
/// One coding data block read from an ECU: the data identifier it was read from and its raw bytes.
/// </summary>
public class Cafd(ushort address, byte[] data)
{
    public ushort Address { get; } = address;

    public byte[] Data { get; } = data;

    public override string ToString() => $"{Address:X04}: {Convert.ToHexString(Data)}";
}
