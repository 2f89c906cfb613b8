/*
 * Wraps a NIR constituent log whose records are read as NirSensorRecord, with a Duplicate that
 * copies the records into a file of the same name under another directory.
 */
using BelviTia;
using System.IO;

class NirConstituentLog : DataFile
{
    public NirConstituentLog(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.NIRConstituentLog;
    }
    private NirConstituentLog(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.NIRConstituentLog;
    }
    public override DataFile Duplicate(string path, bool reload = true)
    {
        NirConstituentLog dst = new NirConstituentLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 53;
    }
    public NirSensorRecord GetConstituent(int index)
    {
        int nCount = GetRecordCount();
        if (index < 0 || index >= nCount) return null;
        // The as cast turns a record of another type into null instead of throwing, so wrong-type,
        // deleted and out-of-range entries all return null.
        NirSensorRecord rec = this.Records[index] as NirSensorRecord;
        if (rec != null && !rec.IsDeleted())
        {
            return rec;
        }
        return null;
    }
}
