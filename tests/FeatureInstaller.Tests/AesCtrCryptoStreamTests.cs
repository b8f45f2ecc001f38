using System.Security.Cryptography;
using FeatureInstaller.Services;

namespace FeatureInstaller.Tests;

public class AesCtrCryptoStreamTests
{
    [Fact]
    public void Log_encryption_keeps_the_counter_across_uneven_writes()
    {
        var key = RandomNumberGenerator.GetBytes(32);
        var nonce = RandomNumberGenerator.GetBytes(12);
        var plain = RandomNumberGenerator.GetBytes(100);

        var cipher = new MemoryStream();
        // Reads and writes go through the same stream type, so decrypting must give back exactly
        // the plain bytes.
        using (var enc = new AesCtrCryptoStream(cipher, key, nonce))
        {
            enc.Write(plain, 0, 7);   // writes that cut through the 16-byte blocks
            enc.Write(plain, 7, 40);
            enc.Write(plain, 47, 53);
        }
        var bytes = cipher.ToArray();
        // Counter mode adds no padding, so the cipher text is exactly as long as the plain text.
        Assert.Equal(plain.Length, bytes.Length);
        Assert.NotEqual(plain, bytes);

        var back = new byte[plain.Length];
        using var dec = new AesCtrCryptoStream(new MemoryStream(bytes), key, nonce, isDecryption: true);
        int read = 0, n;
        while ((n = dec.Read(back, read, Math.Min(13, back.Length - read))) > 0) read += n;
        Assert.Equal(plain, back);
    }
}
