using System;
using BelviTia;

/// <summary>
/// A prescription of a card as its readers see it, over its prescription setup file: grid
/// prescriptions give one polygon and one application-rate attribute per polygon record, in the
/// same order; raster prescriptions give their grid.
/// </summary>
internal class PrescriptionSource : ICNHV2Prescription
{
    protected PrescriptionSetupFile File;
    protected ICNHV2Field ParentField;
    protected SpatialPolygonList Polygons;
    protected AttributeSet Rates;

    public PrescriptionSource(PrescriptionSetupFile file, ICNHV2Field field)
    {
        File = file;
        ParentField = field;
    }

    public PrescriptionSetupFile c()
    {
        return File;
    }

    protected PrescriptionSetupRecord Record => File.Save();

    /// <summary>
    /// Builds both collections on the first call only. They stay index-aligned because each kept
    /// record adds one polygon and one rate, and a deleted record adds neither.
    /// </summary>
    protected void LoadPolygons()
    {
        if (Polygons != null)
        {
            return;
        }
        Polygons = new SpatialPolygonList();
        Rates = new AttributeSet();
        PrescriptionPolygonsFile polygons = File.GetPolygons();
        // With no polygon file both collections stay empty.
        int count = polygons == null ? 0 : polygons.GetRecordCount();
        for (int i = 0; i < count; i++)
        {
            PrescriptionPolygonRecord record = polygons.GetPolygonAt(i);
            if (record.IsDeleted())
            {
                continue;
            }
            PolygonNative polygon = new PolygonNative();
            polygon.a(record.GetBoundary(), CNHV2PolygonType.CNHV2PolygonTypePolygonOuter, false);
            Polygons.c(polygon);
            Attribute rate = new Attribute();
            // The third argument is true only for a non-negative rate; negative rates are still
            // added, with it false.
            rate.a(CNHV2AttributeType.CNHV2AttributeTypeApplicationRate, record.GetRate(), record.GetRate() >= 0);
            Rates.c(rate);
        }
    }

    public ICNHV2SpatialPolygonColl SpatialPolygonCollection
    {
        get
        {
            LoadPolygons();
            return Polygons;
        }
    }

    public ICNHV2AttributeColl AttributeCollection
    {
        get
        {
            LoadPolygons();
            return Rates;
        }
    }

    public string Name => Record.GetName();

    public string SUID => Record.GetIdString();

    public CNHV2ProductForm ProductForm => Record.GetProductForm();

    public double DefaultApplicationRate => Record.GetDefaultRate();

    public DateTime DateCreated => Record.GetTimestamp();

    public string ProductSUID => Record.GetProductSUID();

    /// <summary>
    /// The cast holds because V2_PrescriptionTypes carries the CNHV2PrescriptionType values.
    /// </summary>
    public CNHV2PrescriptionType PrescriptionType => (CNHV2PrescriptionType)Record.GetPrescriptionType();

    public ICNHV2SpatialGrid SpatialGrid
    {
        get
        {
            PrescriptionRasterRecord raster = File.GetRecordCount()?.Save();
            return raster == null ? null : new SpatialGridItem(raster.GetOrigin());
        }
    }

    public ICNHV2Field Field => ParentField;
}

/// <summary>
/// Polygons (of a prescription, a boundary) in their order.
/// </summary>
internal class SpatialPolygonList : DataCollectionBase<ICNHV2SpatialPolygon>, ICNHV2SpatialPolygonColl
{
}
