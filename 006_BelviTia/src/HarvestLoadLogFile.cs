/*
 * Wraps a harvest load log data file and gives indexed access to its live CropSource records.
 */
using BelviTia;

internal class HarvestLoadLogFile : DataFile
{
    public HarvestLoadLogFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.HarvestLoadLog;
    }

    private HarvestLoadLogFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.HarvestLoadLog;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        HarvestLoadLogFile d = new HarvestLoadLogFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 17;
    }

    /// <summary>
    /// Returns null rather than throwing when the index is outside 0..count-1, when the record is
    /// not a CropSource, or when the record is deleted.
    /// </summary>
    public CropSource GetHarvestLoadAt(int index)
    {
        int c = this.GetRecordCount();
        if (index < 0 || index >= c)
            return null;

        V2Record f = Records[index];

        if (f is CropSource)
        {
            CropSource hll = (CropSource)f;
            if (hll != null && !hll.IsDeleted())
                return hll;
        }

        return null;
    }
}
