/*
 * Keeps a list of BinTransportSetup records that can be fetched by index or name, added, or
 * created with a fresh SUID. Both ways of adding refuse read-only files, and both load the file
 * before appending, so the new record joins the loaded list.
 */
using BelviTia;
using System.IO;

class TransportSetup : DataFile
{
    public TransportSetup(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.TransportSetup;
    }
    /// <summary>
    /// This constructor is public, so any caller can create an empty, writable file that is already
    /// marked as loaded.
    /// </summary>
    public TransportSetup(string path) {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded   = true;
        RecordType = V2Record.V2RecTypes.TransportSetup;
    }
    public override DataFile Duplicate(string path, bool reload = true) {
        TransportSetup dst = new TransportSetup(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize() {
        return 62;
    }
    public BinTransportSetup GetSetupAt(int index) {
        int nCount = GetRecordCount();
        if (index < 0 || index >= nCount) return null;
        BinTransportSetup rec = (BinTransportSetup)this.Records[index];
        if (!rec.IsDeleted()) {
            return rec;
        }
        return null;
    }
    public BinTransportSetup FindSetup(string name) {
        // The result of FindRecordByName is cast, so a record of another type with that name
        // throws InvalidCastException.
        return (BinTransportSetup)this.FindRecordByName(name);
    }
    public BinTransportSetup AddSetup(BinTransportSetup rec, bool skip_validation) {
        // A read-only file rejects the addition with CardException 4002, whereas GetRecordType
        // below returns null instead of throwing.
        if (IsReadOnly) {
            throw new CardException(4002u);
        }
        BinTransportSetup rec1 = rec;
        // Without skip_validation, the list holds the object returned by rec.Duplicate(); with
        // skip_validation, it holds the caller's own instance. Either way, the stored object is
        // returned.
        if (!skip_validation) {
            rec1 = (BinTransportSetup)rec.Duplicate();
        }
        // Loading happens before Add, so the appended record joins the loaded records rather than
        // preceding them.
        if (!IsLoaded) Load();
        Records.Add(rec1);
        return rec1;
    }
    /// <summary>
    /// Hides the base member: it creates a record with a newly generated SUID and a name from the
    /// string table, appends it and returns it.
    /// </summary>
    public new BinTransportSetup GetRecordType() {
        if (IsReadOnly) {
            return null;
        }
        BinTransportSetup rec = new BinTransportSetup(BelviTia.V2_SUID.GenerateSUID(), StringResources.LookupString(8891));
        if (!IsLoaded) Load();
        Records.Add(rec);
        return rec;
    }
}
