/*
 * Wraps a refill event data file and gives indexed access to its live refill records.
 */
using BelviTia;

internal class RefillEventFile : DataFile
{
    public RefillEventFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.RefillEvent;
    }

    public RefillEventFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.RefillEvent;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        RefillEventFile d = new RefillEventFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 88;
    }

    /// <summary>
    /// Returns null for an index outside 0..count-1 or for a deleted record; the cast throws if the
    /// record is not a RefillEventRecord.
    /// </summary>
    public RefillEventRecord GetRefillAt(int index)
    {
        int c = this.GetRecordCount();
        if (index < 0 || index >= c)
            return null;

        RefillEventRecord v = (RefillEventRecord)Records[index];

        if (!v.IsDeleted())
            return v;

        return null;
    }
}
