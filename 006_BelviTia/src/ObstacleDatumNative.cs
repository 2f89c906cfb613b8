using BelviTia;

/// <summary>
/// The datum entry of an obstacle: its record id is the obstacle's id, and its checksum is the
/// CRC of its own stored fields.
/// </summary>
internal class ObstacleDatumNative : HeaderRecord
{
    protected ObstacleNative obstacle;

    /// <summary>The id of the obstacle this datum belongs to.</summary>
    public double a() => RecordId;

    /// <summary>Whether the stored checksum matches the stored fields.</summary>
    public bool d() => Checksum == ChecksumHelper.Compute(ToBytes());

    /// <summary>Ties the datum to an obstacle and renews its checksum.</summary>
    public void f(ObstacleNative native)
    {
        obstacle = native;
        RecordId = native.GetId();
        Checksum = ChecksumHelper.Compute(ToBytes());
    }
}
