using BelviTia;

/// <summary>
/// One product of an as-applied product table, with the fields in the order the table reads them.
/// </summary>
internal class ProductRecord
{
    public byte Flags;
    public ushort AdvancedSeedIndex;
    public ushort SeedSenseRateA;
    public ushort SeedSenseRateB;
    public ushort SeedSenseRateC;
    public ushort SeedSenseRateD;
    public ushort ForceLogRateA;
    public ushort ForceLogRateB;
    public ushort ForceLogRateC;
    public ushort ForceLogRateD;
    public string ProductId;
    public string Title;
    public byte Form;
    public byte Usage;
    public uint RateScale;
    public uint PreciseRate;
    public string RevisionCode;
    public byte Reserved1;
    public byte Reserved2;
    public string BatchCode;
    public ushort Reserved3;
    public byte LevelCount;
    public string RegionCode;
    public uint UnitWeight;
    public uint LegacyValue1;
    public uint LegacyValue2;
}
