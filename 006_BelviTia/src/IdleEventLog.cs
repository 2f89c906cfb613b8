/*
 * Wraps an idle event log whose records are read as PositionRecord. The getter gives null for
 * indexes outside 0 to count-1 and for deleted records, and Duplicate copies the records into a
 * file of the same name under another directory.
 */
using BelviTia;
using System.IO;

class IdleEventLog : DataFile {
    public IdleEventLog(string path, bool readOnly) : base(path, readOnly) {
        RecordType = V2Record.V2RecTypes.IdleEventLog;
    }
    private IdleEventLog(string path) {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.IdleEventLog;
    }
    public override DataFile Duplicate(string path, bool reload = true) {
        IdleEventLog dst = new IdleEventLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize() {
        return 42;
    }
    public PositionRecord GetIdleEvent(int index) {
        int nCount = GetRecordCount();
        if (index < 0 || index >= nCount) return null;
        // A record of another type here throws InvalidCastException rather than returning null.
        PositionRecord rec = (PositionRecord)this.Records[index];
        if (!((V2Record)rec).IsDeleted()) {
            return rec;
        }
        return null;
    }
}
