/*
 * Holds applied-rate log records and links each live entry to the profile table of a field map log
 * and the product table of a rate product file through ApplyRates. Duplicate passes its records
 * through CopyRecordsFrom into a file of the same name under another directory.
 */
using BelviTia;
using System.IO;

class AppliedLog : DataFile {
    public AppliedLog(string path, bool readOnly) : base(path, readOnly) {
        RecordType = V2Record.V2RecTypes.AsAppliedLog;
    }
    /// <summary>
    /// Produces an empty, writable instance already marked as loaded, so Duplicate can fill it with
    /// CopyRecordsFrom.
    /// </summary>
    private AppliedLog(string path) {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.AsAppliedLog;
    }
    public override DataFile Duplicate(string path, bool reload = true) {
        AppliedLog dst = new AppliedLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize() {
        return 100;
    }
    public void ApplyRates(FieldMapLog fieldMap, AppRateProductFile rates) {
        ProfileTable profiles = fieldMap.GetProfileTable();
        ProductTable products = rates.GetProductTable();
        for (int nCount = GetRecordCount(), i = 0; i < nCount; ++i) {
            // GetEntry returns null for deleted entries, and the ?. operator skips those entries.
            this.GetEntry(i)?.Load(profiles, products);
        }
    }

    public SectionMap GetEntry(int ordinal) {
        int nCount = GetRecordCount();
        if (ordinal < 0 || ordinal >= nCount) return null;
        SectionMap rec = (SectionMap)this.Records[ordinal];
        if (!rec.IsDeleted()) {
            return rec;
        }
        return null;
    }
}
