/*
 * Init-only result whose Status and Error strings are sorted by three derived flags; every
 * nullable field may stay unset.
 */
namespace CarScannerMaui.InApp;

public sealed partial class RuKeyV2Result
{
    public string? Status { get; init; }
    public string? Error { get; init; }
    public string? Message { get; init; }
    public long? Expiration { get; init; }
    public string? ActivationMode { get; init; }
    public int? ActivationsLeft { get; init; }
    public int? ActivationsCount { get; init; }
    public int? ActivationsLimit { get; init; }
    public string? MaskedEmail { get; init; }
    public long? CodeExpiresAt { get; init; }
    public long? RetryAfter { get; init; }
    public int? AttemptsLeft { get; init; }
    public bool CanTransfer { get; init; }

    /// <summary>
    /// Only the exact string "ok" counts as success.
    /// </summary>
    public bool IsSuccess => Status == "ok";
    /// <summary>
    /// Matches Error alone, so Status is ignored here.
    /// </summary>
    public bool IsTransportOrProtocolError => Error == "transport" || Error == "protocol" || Error == "signature";
    /// <summary>
    /// True only when Status is "error" and Error is non-blank and none of the three transport
    /// values, so this flag and IsTransportOrProtocolError are never both true; Status "error" with
    /// a null Error sets neither.
    /// </summary>
    public bool IsAuthoritativeLicenseRejection =>
        Status == "error" &&
        !string.IsNullOrWhiteSpace(Error) &&
        Error != "transport" &&
        Error != "protocol" &&
        Error != "signature";
}
