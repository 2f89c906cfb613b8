/*
 * Wraps a marker log whose records are read as GpsFixRecord, together with a Duplicate into a file
 * of the same name under another directory.
 */
using BelviTia;
using System.IO;

class MarkerLog : DataFile {
    public MarkerLog(string path, bool readOnly) : base(path, readOnly) {
        RecordType = V2Record.V2RecTypes.MarkerLog;
    }
    private MarkerLog(string path) {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.MarkerLog;
    }
    public override DataFile Duplicate(string path, bool reload = true) {
        MarkerLog dst = new MarkerLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize() {
        return 19;
    }
    /// <summary>
    /// There is no bounds or deletion test here: the result is whatever GetRecord returns, cast to
    /// GpsFixRecord.
    /// </summary>
    public GpsFixRecord GetMarker(int p) {
        return (GpsFixRecord)this.GetRecord(p);
    }
}
