/*
 * Wraps a prescription raster data file whose current raster record is its first non-deleted one.
 * AddRaster appends a record describing a grid by corner coordinates and column and row counts.
 * Save returns the current record, and SetCellSize passes an x, y pair to that record's
 * ApplyOrigin.
 */
using BelviTia;

internal class PrescriptionRasterFile : DataFile
{
    /// <summary>
    /// Name given to the raster records that AddRaster creates; Duplicate copies it to the new
    /// instance.
    /// </summary>
    protected string rasterName;

    public PrescriptionRasterFile(string path, bool readOnly, string name) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.PrescriptionRaster;
        rasterName = name;
    }

    public PrescriptionRasterFile(string path, string id, string name)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.PrescriptionRaster;
        rasterName = name;
    }

    private PrescriptionRasterFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.PrescriptionRaster;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        PrescriptionRasterFile d = new PrescriptionRasterFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);
        d.rasterName = rasterName;

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 1000;
    }

    /// <summary>
    /// Returns the first non-deleted record, or null. SetCellSize calls a method on the result
    /// directly, so a raster record must exist before it is used.
    /// </summary>
    public PrescriptionRasterRecord Save()
    {
        int c = this.GetRecordCount();

        if (c > 0)
        {
            for (int i = 0; i < c; i++)
            {
                V2Record r = Records[i];
                if (!r.IsDeleted())
                {
                    return (PrescriptionRasterRecord)r;
                }
            }
        }

        return null;
    }

    public void SetCellSize(double x, double y)
    {
        this.Save().ApplyOrigin(x, y);
    }

    /// <summary>
    /// Every raster record is created with number 0, and earlier records are not marked deleted, so
    /// Save still returns the first live one.
    /// </summary>
    public void AddRaster(double x0, double y0, double x1, double y1, int columns, int rows)
    {
        PrescriptionRasterRecord g = new PrescriptionRasterRecord(0u, rasterName);

        g.SetRaster(x0, y0, x1, y1, columns, rows);

        this.AddRecord(g, true);
    }
}
