/*
 * Wraps a marker setup data file that holds at most twelve marker records. CreateMarker gives each
 * new marker an index equal to the current record count. Without an explicit id, the marker takes
 * the fixed id at that position in the static table.
 */
using System;

using BelviTia;

internal class MarkerSetupFile : DataFile
{
    public MarkerSetupFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.MarkerSetup;
    }

    public MarkerSetupFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.MarkerSetup;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        MarkerSetupFile d = new MarkerSetupFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 21;
    }

    public MarkerRecord GetMarkerAt(int index)
    {
        return (MarkerRecord)this.GetRecord(index);
    }

    public MarkerRecord GetMarkerById(string name)
    {
        return (MarkerRecord)this.FindRecordByName(name);
    }

    /// <summary>
    /// The limit is checked after loading, so records already in the file count toward it. The
    /// method returns null at twelve or more records and throws on a read-only file.
    /// </summary>
    public MarkerRecord AddMarker(MarkerRecord record, bool noCopy)
    {
        if (IsReadOnly)
            throw new CardException(4002);

        if (!IsLoaded)
            Load();

        if (Records.Count >= 12) // max of 12 markers
            return null;

        MarkerRecord r = record;
        if (!noCopy)
            r = (MarkerRecord)record.Duplicate();

        Records.Add(r);

        return r;
    }

    public MarkerRecord CreateMarker(string id = null)
    {
        if (IsReadOnly)
            throw new CardException(4002);

        if (!IsLoaded)
            Load();

        if (Records.Count >= 12)
            return null;

        int index = Records.Count;
        // For example, with 3 records the new marker gets index 3 and the fourth table entry.
        // Records.Count also counts soft-deleted records.
        id = id == null ? new string(LameMKSSUIDs[index]) : id;

        MarkerRecord m = new MarkerRecord(id, "");

        // The limit check above keeps the count below 12, so the byte cast cannot wrap.
        m.SetIndex((byte)Records.Count);

        this.AddRecord(m, true);

        return m;
    }

    /// <summary>
    /// One id per marker slot, indexed by the record count at creation; its length matches the
    /// twelve-record limit.
    /// </summary>
    protected static char[][] LameMKSSUIDs =
    {
        "MK8NZ26Q".ToCharArray(), // Marker 1
        "KM8HX75X".ToCharArray(), // Marker 2
        "MK8UA07A".ToCharArray(), // Marker 3
        "KM8RJ25J".ToCharArray(), // Marker 4
        "MK8UH79T".ToCharArray(), // Marker 5
        "KM8KD4XD".ToCharArray(), // Marker 6
        "MK8SK42K".ToCharArray(), // Marker 7
        "KM8VP6XP".ToCharArray(), // Marker 8
        "MK83C4FC".ToCharArray(), // Marker 9
        "KM8YX6X2".ToCharArray(), // Marker 10
        "MK8NS0HS".ToCharArray(), // Marker 11
        "MK8VN55B".ToCharArray(), // Marker 12
    };
}
