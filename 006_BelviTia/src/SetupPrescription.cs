using System;
using BelviTia;

/// <summary>
/// Setup wrapper over a prescription setup file: name, product and default rate live in its header
/// record; NewPolygon adds a rated polygon to its polygons file (grid prescriptions), NewGrid sets
/// the raster of a raster prescription.
/// </summary>
internal class SetupPrescription : ICNHV2SetupPrescription
{
    protected PrescriptionSetupFile File;
    protected PrescriptionSource Reader;

    public SetupPrescription(PrescriptionSetupFile file)
    {
        File = file;
        Reader = new PrescriptionSource(file, null);
    }

    public PrescriptionSetupFile GetNative()
    {
        return File;
    }

    protected PrescriptionSetupRecord Record => File.Save();

    public string SUID => Record.GetIdString();

    public string Name
    {
        get { return Record.GetName(); }
        set { Record.SetName(value); }
    }

    public CNHV2ProductForm ProductForm
    {
        get { return Record.GetProductForm(); }
        set { Record.SetProductForm(value); }
    }

    public ICNHV2SpatialPolygonColl SpatialPolygonCollection => new PrescriptionSource(File, null).SpatialPolygonCollection;

    public ICNHV2AttributeColl AttributeCollection => new PrescriptionSource(File, null).AttributeCollection;

    public DateTime DateCreated => Record.GetTimestamp();

    public double DefaultApplicationRate
    {
        get { return Record.GetDefaultRate(); }
        set { Record.SetDefaultRate(value); }
    }

    /// <summary>
    /// A new polygon with this rate, whose points are added through its point collection; null for
    /// a prescription with no polygons file (raster).
    /// </summary>
    public ICNHV2SpatialPolygon NewPolygon(double application_rate)
    {
        PrescriptionPolygonsFile polygons = File.GetPolygons();
        if (polygons == null)
        {
            return null;
        }
        PrescriptionPolygonRecord record = polygons.CreatePolygon();
        record.SetRate(application_rate);
        Record.SetItemCount(polygons.GetRecordCount());
        PolygonNative polygon = new PolygonNative();
        polygon.a(record.GetBoundary(), CNHV2PolygonType.CNHV2PolygonTypePolygonOuter, true);
        return polygon;
    }

    public string ProductSUID
    {
        get { return Record.GetProductSUID(); }
        set { Record.SetProductSUID(value); }
    }

    public CNHV2PrescriptionType PrescriptionType => (CNHV2PrescriptionType)Record.GetPrescriptionType();

    public ICNHV2SpatialGrid SpatialGrid => Reader.SpatialGrid;

    /// <summary>
    /// Sets the raster of a raster prescription from its corner, cell size and size; null for a
    /// grid prescription.
    /// </summary>
    public ICNHV2SpatialGrid NewGrid(double corner_latitude, double corner_longitude, double cell_width, double cell_height, int num_rows, int num_columns)
    {
        PrescriptionRasterFile raster = File.GetRecordCount();
        if (raster == null)
        {
            return null;
        }
        raster.AddRaster(corner_longitude, corner_latitude, corner_longitude + cell_width * num_columns, corner_latitude + cell_height * num_rows, num_columns, num_rows);
        Record.SetItemCount(num_rows * num_columns);
        return SpatialGrid;
    }

    public void SetAttributeValue(int index, double value)
    {
        File.GetRecordCount()?.Save()?.SetRate(index, (float)value);
    }
}
