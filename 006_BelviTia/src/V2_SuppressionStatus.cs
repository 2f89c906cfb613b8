using BelviTia;

/// <summary>
/// Stored as one byte in front of a vehicle datum.
/// </summary>
internal enum V2_SuppressionStatus : byte
{
    NotSuppressed = 0,
    Suppressed = 1
}
