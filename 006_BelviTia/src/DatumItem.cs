using BelviTia;
using System.Collections.Generic;

/// <summary>
/// Base of the vehicle datum records (boundary, swath, obstacle): suppression status, timestamp
/// and the datum entries, plus the id of the object the datum belongs to.
/// </summary>
internal abstract class DatumItem : V2Record
{
    protected V2_SuppressionStatus suppressionStatus;
    protected CompactTimestamp timestamp;
    protected int entryCount;
    protected List<ReferenceDateRecord> entries = new List<ReferenceDateRecord>();

    public string b_;
    public uint c;

    public List<ReferenceDateRecord> b()
    {
        return entries;
    }

    public void Add(HeaderRecord entry)
    {
        entries.Add(entry);
        entryCount = entries.Count;
        Stamp();
    }

    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        if (rRecIn is DatumItem other)
        {
            suppressionStatus = other.suppressionStatus;
            timestamp = new CompactTimestamp(other.timestamp);
            entryCount = other.entryCount;
            entries = new List<ReferenceDateRecord>(other.entries);
            b_ = other.b_;
            c = other.c;
        }
    }
}
