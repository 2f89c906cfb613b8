/*
 * Wraps a trip sample log whose records are expected to be FuelSource. The getter reports any
 * other record type through the error logger instead of throwing, and Duplicate copies the records
 * into a file of the same name under another directory.
 */
using BelviTia;
using System.IO;

class TripSample : DataFile
{
    public TripSample(string path, bool readOnly) : base(path, readOnly) {
        RecordType = V2Record.V2RecTypes.TripSample;
    }
    private TripSample(string path) {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded   = true;
        RecordType = V2Record.V2RecTypes.TripSample;
    }
    public override DataFile Duplicate(string path, bool reload = true) {
        TripSample dst = new TripSample(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize() {
        return 14;
    }
    public FuelSource GetSample(int index) {
        int nCount = GetRecordCount();
        if (index < 0 || index >= nCount) return null;
        V2Record frec = Records[index];
        // The type is tested before the cast, so a record that is not a FuelSource is logged with
        // its index and name and yields null, the same result as a deleted or out-of-range entry.
        if (frec is FuelSource) {
            FuelSource rec = (FuelSource)this.Records[index];
            if (rec != null && !rec.IsDeleted()) {
                return rec;
            }
        } else {
            if (ErrorLogger != null)
                ErrorLogger.LogError(string.Format(StringResources.LookupString(8932), index, frec.GetName()));
        }
        return null;
    }
}
