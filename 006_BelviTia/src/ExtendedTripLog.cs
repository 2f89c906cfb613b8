/*
 * Wraps an extended trip log read as EngineSource records, and feeds one ExtendedSummary, taken
 * from an ExtendedSummaryFile, through every live trip in index order.
 */
using BelviTia;
using System.IO;

class ExtendedTripLog : DataFile {
    public ExtendedTripLog(string path, bool readOnly) : base(path, readOnly) {
        RecordType = V2Record.V2RecTypes.ExtendedTripLog;
    }
    private ExtendedTripLog(string path) {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.ExtendedTripLog;
    }
    public override DataFile Duplicate(string path, bool reload = true) {
        ExtendedTripLog dst = new ExtendedTripLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize() {
        return 34;
    }
    /// <summary>
    /// TaskFile.Unload calls this right after the log is opened, and only once the summary file has
    /// been found.
    /// </summary>
    public void ApplyTripPoints(ExtendedSummaryFile overview) {
        ExtendedSummary rec = overview.GetSummary();
        for (int nCount = GetRecordCount(), i = 0; i < nCount; ++i) {
            EngineSource trip = this.GetTrip(i);
            // Because rec is passed by ref, whatever one trip's Update leaves in it is what the
            // next trip receives; deleted trips give null and are skipped.
            if (trip != null) trip.Update(ref rec);
        }
    }
    public EngineSource GetTrip(int index) {
        int nCount = GetRecordCount();
        if (index < 0 || index >= nCount) return null;
        EngineSource rec = (EngineSource)this.Records[index];
        if (!rec.IsDeleted()) {
            return rec;
        }
        return null;
    }
}
