/*
 * Wraps a transport log whose records are read as TransportEvent. The getter returns null outside
 * 0 to count-1 and for deleted records.
 */
using BelviTia;
using System.IO;

class TransportLog : DataFile {
    public TransportLog(string path, bool readOnly) : base(path, readOnly) {
        RecordType = V2Record.V2RecTypes.TransportLog;
    }
    /// <summary>
    /// Produces an empty, writable instance marked as loaded, so the CopyRecordsFrom call in
    /// Duplicate fills it directly.
    /// </summary>
    private TransportLog(string path) {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.TransportLog;
    }
    public override DataFile Duplicate(string path, bool reload = true) {
        TransportLog dst = new TransportLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize() {
        return 44;
    }
    public TransportEvent GetTransport(int index) {
        int nCount = GetRecordCount();
        if (index < 0 || index >= nCount) return null;
        // This is a hard cast, so a record of another type throws InvalidCastException.
        TransportEvent rec = (TransportEvent)this.Records[index];
        if (!rec.IsDeleted()) {
            return rec;
        }
        return null;
    }
}
