using BelviTia;

/// <summary>
/// The datums of a field's vehicle datum record (map, path or zone datums) for the setup side: one
/// DatumEntry per entry of the record, found by swath id (a) or by obstacle id (b). e is the
/// collection itself, as its callers reach it.
/// </summary>
internal class DatumCollection : DataCollectionBase<ICNHV2SetupDatum>
{
    protected DatumItem Record;

    public DatumCollection e => this;

    /// <summary>Binds the collection to a datum record and takes its entries.</summary>
    public void a(DatumItem record)
    {
        Record = record;
        lo.Clear();
        if (record == null)
        {
            return;
        }
        foreach (ReferenceDateRecord entry in record.b())
        {
            DatumEntry datum = new DatumEntry(entry);
            datum.b_ = record.b_;
            datum.c = (entry as HeaderRecord)?.GetVersion() ?? 0;
            lo.Add(datum);
        }
    }

    public bool a(string sid, ref ICNHV2SetupDatum datum)
    {
        foreach (DatumEntry entry in lo)
        {
            if (entry.b_ == sid)
            {
                datum = entry;
                return true;
            }
        }
        return false;
    }

    public bool b(double id, ref ICNHV2SetupDatum datum)
    {
        foreach (DatumEntry entry in lo)
        {
            if (entry.c == id)
            {
                datum = entry;
                return true;
            }
        }
        return false;
    }

    /// <summary>A new datum entry, added to the bound record (when there is one).</summary>
    public DatumEntry c()
    {
        ObstacleDatumNative native = new ObstacleDatumNative();
        Record?.Add(native);
        DatumEntry datum = new DatumEntry(native);
        lo.Add(datum);
        return datum;
    }

    /// <summary>A new datum entry holding the values of a datum read from another card.</summary>
    public void d(Datum source, out ICNHV2SetupDatum datum)
    {
        DatumEntry entry = c();
        entry.EPSG = source.EPSG;
        entry.ReferenceDate = source.ReferenceDate;
        entry.ReferenceDateType = source.ReferenceDateType;
        entry.IsRecorded = source.IsRecorded;
        entry.c = source.DatumValue;
        datum = entry;
    }
}
