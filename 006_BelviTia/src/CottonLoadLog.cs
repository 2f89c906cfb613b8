/*
 * Wraps a cotton load log whose records are read as CottonSample, with a bounds-checked getter and
 * a Duplicate that passes records through CopyRecordsFrom into a fresh file of the same name under
 * another directory.
 */
using BelviTia;
using System.IO;

class CottonLoadLog : DataFile {
    public CottonLoadLog(string path, bool readOnly) : base(path, readOnly) {
        RecordType = V2Record.V2RecTypes.CottonLoadLog;
    }
    private CottonLoadLog(string path) {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.CottonLoadLog;
    }
    public override DataFile Duplicate(string path, bool reload = true) {
        CottonLoadLog dst = new CottonLoadLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize() {
        return 50;
    }
    public CottonSample GetLoad(int index) {
        int nCount = GetRecordCount();
        // Out-of-range and deleted entries both come back as null, so callers cannot tell the two
        // apart.
        if (index < 0 || index >= nCount) return null;
        CottonSample rec = (CottonSample)this.Records[index];
        if (!rec.IsDeleted()) {
            return rec;
        }
        return null;
    }
}
