using BelviTia;

/// <summary>
/// The datums of a field's vehicle datum record for the read side: e holds one Datum per entry.
/// </summary>
internal class DatumList
{
    public DatumCollection2 e = new DatumCollection2();

    public DatumList(DatumItem record)
    {
        if (record == null)
        {
            return;
        }
        foreach (ReferenceDateRecord entry in record.b())
        {
            Datum datum = new Datum();
            datum.SetSource(entry);
            e.Add(datum);
        }
    }
}
