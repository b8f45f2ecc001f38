using System.Security.Cryptography;
using Stream = System.IO.Stream;
using SeekOrigin = System.IO.SeekOrigin;

namespace FeatureInstaller.Services;

/// <summary>
/// Stream that encrypts/decrypts data using AES in CTR mode
/// CTR mode allows random access to the encrypted data
/// </summary>
public class AesCtrCryptoStream : Stream
{
    private readonly Stream _baseStream;
    private readonly byte[] _key;
    private readonly byte[] _nonce;
    private readonly bool _isDecryption;
    /// <summary>
    /// Only the low 32 bits go into the counter block, so the keystream repeats after 2^32 blocks,
    /// which is 64 GiB.
    /// </summary>
    private ulong _counter;
    private readonly Aes _aes;
    private readonly ICryptoTransform _encryptor;
    private byte[] _keystreamBuffer;
    private int _keystreamPosition;
    private bool _disposed;

    /// <summary>
    /// Initializes a new instance of the <see cref="AesCtrCryptoStream"/> class.
    /// </summary>
    /// <param name="baseStream">The underlying stream to read from or write to.</param>
    /// <param name="key">The AES encryption key. Must be 32 bytes for AES-256.</param>
    /// <param name="nonce">The nonce/IV component used for CTR mode. Must be 12 bytes.</param>
    /// <param name="isDecryption">Indicates whether this stream is used for decryption operations. Defaults to false (encryption).</param>
    /// <exception cref="ArgumentNullException">Thrown when baseStream is null.</exception>
    /// <exception cref="ArgumentException">Thrown when the key length is not 32 bytes.</exception>
    /// <exception cref="ArgumentException">Thrown when the nonce length is not 12 bytes.</exception>
    /// <remarks>
    /// This constructor initializes an AES-CTR stream cipher that supports both encryption and decryption.
    /// The key and nonce are copied internally for security. The stream starts at counter 0 and maintains
    /// its internal state for continuous encryption/decryption operations.
    /// </remarks>
    public AesCtrCryptoStream(Stream baseStream, byte[] key, byte[] nonce, bool isDecryption = false)
    {
        // A null key or nonce throws NullReferenceException on the length check, not
        // ArgumentNullException.
        _baseStream = baseStream ?? throw new ArgumentNullException(nameof(baseStream));

        if (key.Length != 32)
            throw new ArgumentException("Key must be 32 bytes for AES-256", nameof(key));
        if (nonce.Length != 12)
            throw new ArgumentException("Nonce must be 12 bytes", nameof(nonce));

        // Copies are kept so that clearing them on dispose does not touch the caller's arrays.
        _key = new byte[32];
        _nonce = new byte[12];
        Array.Copy(key, _key, 32);
        Array.Copy(nonce, _nonce, 12);

        _isDecryption = isDecryption;
        _counter = 0;

        // Initialize AES
        _aes = Aes.Create();
        _aes.Key = _key;
        // ECB on a single block with no padding is the raw AES block function. CTR is built from
        // it by hand.
        _aes.Mode = CipherMode.ECB;
        _aes.Padding = PaddingMode.None;
        _encryptor = _aes.CreateEncryptor();

        // Initialize keystream buffer
        _keystreamBuffer = new byte[16]; // AES block size
        // Position 16 means the buffer is empty, so the first byte triggers generation of block 0.
        _keystreamPosition = 16; // Force initial generation
    }

    /// <summary>
    /// Indicates if the stream can be read from
    /// </summary>
    public override bool CanRead => _baseStream.CanRead && _isDecryption;

    /// <summary>
    /// CTR mode stream does not support seeking due to its counter-based nature, which requires sequential processing.
    /// </summary>
    public override bool CanSeek => false;

    /// <summary>
    /// Indicates whether the stream can be written to
    /// </summary>
    public override bool CanWrite => _baseStream.CanWrite && !_isDecryption;

    /// <summary>
    /// Gets the length of the underlying base stream in bytes.
    /// </summary>
    /// <value>
    /// The length of the base stream. Since CTR mode preserves the plaintext length exactly,
    /// this value represents both the plaintext and ciphertext size.
    /// </value>
    public override long Length => _baseStream.Length;

    /// <summary>
    /// Gets or sets the current position in the underlying stream.
    /// </summary>
    /// <value>
    /// The current position in the underlying stream.
    /// </value>
    /// <remarks>
    /// This property delegates directly to the underlying stream's position.
    /// Note that the CTR mode counter is maintained independently and does not
    /// automatically synchronize with the stream position changes.
    /// </remarks>
    /// <exception cref="NotSupportedException">
    /// Thrown when attempting to set the position, as CTR mode streams do not support
    /// arbitrary seeking due to their counter-based nature.
    /// </exception>
    public override long Position
    {
        get => _baseStream.Position;
        set => throw new NotSupportedException();
    }
    /// <summary>
    /// Generates the next keystream block by encrypting the current counter block.
    /// </summary>
    private void GenerateKeystream()
    {
        // Create counter block: nonce || counter
        var counterBlock = new byte[16];
        Array.Copy(_nonce, 0, counterBlock, 0, 12);

        // Add counter in big-endian format
        var counterBytes = BitConverter.GetBytes((uint)_counter);
        // The counter occupies bytes 12–15 in big-endian order; for example, counter 1 gives 00 00
        // 00 01.
        if (BitConverter.IsLittleEndian)
            Array.Reverse(counterBytes);
        Array.Copy(counterBytes, 0, counterBlock, 12, 4);

        // Encrypt counter block to generate keystream
        _keystreamBuffer = _encryptor.TransformFinalBlock(counterBlock, 0, 16);
        _keystreamPosition = 0;
        _counter++;
    }

    /// <inheritdoc/>
    public override void Write(byte[] buffer, int offset, int count)
    {
        if (_isDecryption)
            throw new InvalidOperationException("Cannot write to decryption stream");

        // The caller's buffer is left unchanged; the ciphertext goes into a separate array of the
        // same length.
        var encrypted = new byte[count];

        for (var i = 0; i < count; i++)
        {
            if (_keystreamPosition >= 16)
            {
                GenerateKeystream();
            }

            encrypted[i] = (byte)(buffer[offset + i] ^ _keystreamBuffer[_keystreamPosition]);
            _keystreamPosition++;
        }

        _baseStream.Write(encrypted, 0, count);
    }
    /// <inheritdoc/>
    public override int Read(byte[] buffer, int offset, int count)
    {
        if (!_isDecryption)
            throw new InvalidOperationException("Cannot read from encryption stream");

        var bytesRead = _baseStream.Read(buffer, offset, count);

        for (var i = 0; i < bytesRead; i++)
        {
            if (_keystreamPosition >= 16)
            {
                GenerateKeystream();
            }

            // Decrypts in place, and only over the bytes actually read.
            buffer[offset + i] ^= _keystreamBuffer[_keystreamPosition];
            _keystreamPosition++;
        }

        return bytesRead;
    }
    /// <inheritdoc/>
    public override void Flush()
    {
        _baseStream.Flush();
    }
    /// <inheritdoc/>
    public override long Seek(long offset, SeekOrigin origin)
    {
        // CTR mode supports random access but requires knowing the counter position
        throw new NotSupportedException("Seeking is not supported in CTR mode");
    }
    /// <inheritdoc/>
    public override void SetLength(long value)
    {
        // The keystream position is not adjusted to match.
        _baseStream.SetLength(value);
    }
    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed && disposing)
        {
            _encryptor?.Dispose();
            _aes?.Dispose();
            _baseStream?.Dispose();
            // The key and nonce are cleared only when disposing, and only once.
            Array.Clear(_key, 0, _key.Length);
            Array.Clear(_nonce, 0, _nonce.Length);
            if (_keystreamBuffer != null)
                Array.Clear(_keystreamBuffer, 0, _keystreamBuffer.Length);
            _disposed = true;
        }
        base.Dispose(disposing);
    }
}
