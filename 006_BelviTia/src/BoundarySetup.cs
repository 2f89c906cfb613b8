using BelviTia;

/// <summary>
/// Setup wrapper over a field's boundary (its polygons file): new polygons are new polygon records,
/// outer or inner as asked; the datum is the field's first zone datum.
/// </summary>
internal class BoundarySetup : ICNHV2SetupBoundary
{
    protected PolygonsFile File;
    protected SetupField ParentField;
    protected BoundaryPolygonList Polygons = new BoundaryPolygonList();

    /// <summary>
    /// Replaces the list every call. A null file gives an empty boundary, and deleted records are
    /// left out.
    /// </summary>
    public void a(PolygonsFile file)
    {
        File = file;
        Polygons = new BoundaryPolygonList();
        int count = file == null ? 0 : file.GetRecordCount();
        for (int i = 0; i < count; i++)
        {
            BoundaryPolygonsRecord record = file.GetPolygonsRecord(i);
            if (!record.IsDeleted())
            {
                Polygons.c(new BoundaryPolygonItem(record, true));
            }
        }
    }

    public void b(SetupField field)
    {
        ParentField = field;
    }

    public ICNHV2SetupBoundaryPolygonColl SetupBoundaryPolygonCollection => Polygons;

    /// <summary>
    /// Builds a fresh list on every read from the current polygons.
    /// </summary>
    public ICNHV2SpatialPolygonColl SpatialPolygonCollection
    {
        get
        {
            SpatialPolygonList list = new SpatialPolygonList();
            foreach (BoundaryPolygonItem item in Polygons)
            {
                list.c(item.SpatialPolygon);
            }
            return list;
        }
    }

    public ICNHV2SpatialPolygon NewPolygon()
    {
        // Always makes an outer polygon.
        return NewSetupBoundaryPolygon(CNHV2PolygonType.CNHV2PolygonTypePolygonOuter).SpatialPolygon;
    }

    public ICNHV2SetupBoundaryPolygon NewSetupBoundaryPolygon(CNHV2PolygonType poly_type)
    {
        // Needs a file set through a(). The record goes into the file and the list together.
        BoundaryPolygonsRecord record = File.AddPolygonsRecord();
        // Any type other than inner is stored as external.
        record.SetPolygonType(poly_type == CNHV2PolygonType.CNHV2PolygonTypePolygonInner ? V2_PolygonType.V2_Internal : V2_PolygonType.V2_External);
        BoundaryPolygonItem item = new BoundaryPolygonItem(record, true);
        Polygons.c(item);
        return item;
    }

    public ICNHV2SetupDatum Datum
    {
        get
        {
            DatumCollection datums = ParentField?.ZoneDatums;
            // Null when there is no parent field or it has no zone datums.
            return datums != null && datums.Count > 0 ? datums.Entry(0) : null;
        }
    }

    public ICNHV2SetupDatum CreateDatum()
    {
        // Needs the parent field set through b().
        return ParentField.ZoneDatums.c();
    }
}
