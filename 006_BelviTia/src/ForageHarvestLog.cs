/*
 * Wraps a forage harvest log whose records are read as FlagsRecord, with a bounds-checked getter
 * and a Duplicate that copies records into a file of the same name under another directory.
 */
using BelviTia;
using System.IO;

class ForageHarvestLog : DataFile {
    public ForageHarvestLog(string path, bool readOnly) : base(path, readOnly) {
        RecordType = V2Record.V2RecTypes.ForageHarvestLog;
    }
    /// <summary>
    /// Produces an empty, writable instance marked as loaded, so Duplicate can fill it with
    /// CopyRecordsFrom.
    /// </summary>
    private ForageHarvestLog(string path) {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.ForageHarvestLog;
    }
    public override DataFile Duplicate(string path, bool reload = true) {
        ForageHarvestLog dst = new ForageHarvestLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize() {
        return 17;
    }
    public FlagsRecord GetForageHarvest(int index) {
        int nCount = GetRecordCount();
        if (index < 0 || index >= nCount) return null;
        FlagsRecord rec = (FlagsRecord)this.Records[index];
        if (!rec.IsDeleted()) {
            return rec;
        }
        return null;
    }
}
