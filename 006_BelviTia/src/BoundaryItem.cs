using System;
using BelviTia;

/// <summary>
/// A field's boundary as its readers see it, over its polygons file: one boundary polygon per
/// polygon record (label as name, the record's code byte as boundary type), the same polygons as
/// spatial polygons, outer or inner by the record's type; its datum is the field's first zone datum.
/// </summary>
internal class BoundaryItem : ICNHV2Boundary
{
    protected PolygonsFile File;
    protected FieldRecord ParentField;

    public BoundaryItem(PolygonsFile file, FieldRecord field)
    {
        File = file;
        ParentField = field;
    }

    public PolygonsFile c()
    {
        return File;
    }

    internal static PolygonNative Polygon(BoundaryPolygonsRecord record, bool bind)
    {
        PolygonNative polygon = new PolygonNative();
        polygon.a(record.GetPolygon(), record.GetIdType() == V2_PolygonType.V2_Internal ? CNHV2PolygonType.CNHV2PolygonTypePolygonInner : CNHV2PolygonType.CNHV2PolygonTypePolygonOuter, bind);
        return polygon;
    }

    public ICNHV2BoundaryPolygonColl BoundaryPolygonCollection
    {
        get
        {
            BoundaryPolygonList list = new BoundaryPolygonList();
            for (int i = 0; i < File.GetRecordCount(); i++)
            {
                BoundaryPolygonsRecord record = File.GetPolygonsRecord(i);
                if (!record.IsDeleted())
                {
                    list.c(new BoundaryPolygonItem(record, false));
                }
            }
            return list;
        }
    }

    public ICNHV2SpatialPolygonColl SpatialPolygonCollection
    {
        get
        {
            SpatialPolygonList list = new SpatialPolygonList();
            foreach (BoundaryPolygonItem item in BoundaryPolygonCollection)
            {
                list.c(item.SpatialPolygon);
            }
            return list;
        }
    }

    public DateTime DateCreated => File.GetRecordCount() > 0 ? File.GetRecord(0).GetTimestamp() : DateTime.MinValue;

    public ICNHV2Datum Datum => ParentField?.o?.e.Count > 0 ? ParentField.o.e.Entry(0) : null;
}

/// <summary>
/// One polygon of a boundary, read and written: its label, its type code (boundary type) and its
/// points.
/// </summary>
internal class BoundaryPolygonItem : ICNHV2BoundaryPolygon, ICNHV2SetupBoundaryPolygon
{
    protected BoundaryPolygonsRecord Record;
    protected PolygonNative Polygon;

    public BoundaryPolygonItem(BoundaryPolygonsRecord record, bool bind)
    {
        Record = record;
        Polygon = BoundaryItem.Polygon(record, bind);
    }

    public string Name
    {
        get { return Record.GetName(); }
        set { Record.SetName(value); }
    }

    public CNHV2BoundaryObstacleType BoundaryType
    {
        get { return (CNHV2BoundaryObstacleType)Record.GetIdString(); }
        set { Record.SetDirectionCode((byte)value); }
    }

    public ICNHV2SpatialPolygon SpatialPolygon => Polygon;
}

/// <summary>
/// The polygons of a boundary, for readers and for the setup side.
/// </summary>
internal class BoundaryPolygonList : DataCollectionBase<BoundaryPolygonItem>, ICNHV2BoundaryPolygonColl, ICNHV2SetupBoundaryPolygonColl
{
    ICNHV2BoundaryPolygon ICNHV2BoundaryPolygonColl.this[int index] => this[index];

    ICNHV2BoundaryPolygon ICNHV2BoundaryPolygonColl.Entry(int index) => Entry(index);

    ICNHV2SetupBoundaryPolygon ICNHV2SetupBoundaryPolygonColl.this[int index] => this[index];

    ICNHV2SetupBoundaryPolygon ICNHV2SetupBoundaryPolygonColl.Entry(int index) => Entry(index);
}
