/*
 * Wraps a prescription polygons data file whose polygon records share the prescription name.
 * CreatePolygon numbers each new polygon by the current record count, and TransformPolygons
 * applies one origin to every polygon.
 */
using System;

using BelviTia;

internal class PrescriptionPolygonsFile : DataFile
{
    /// <summary>
    /// Name given to the polygons that CreatePolygon creates; Duplicate copies it to the new
    /// instance.
    /// </summary>
    protected string prescriptionName;

    public PrescriptionPolygonsFile(string path, bool readOnly, string name) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.PrescriptionPolygons;
        prescriptionName = name;
    }

    /// <summary>
    /// Starts an empty, loaded, writable file; the id argument is not stored.
    /// </summary>
    public PrescriptionPolygonsFile(string path, string id, string name)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.PrescriptionPolygons;
        prescriptionName = name;
    }

    private PrescriptionPolygonsFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.PrescriptionPolygons;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        PrescriptionPolygonsFile d = new PrescriptionPolygonsFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);
        d.prescriptionName = prescriptionName;

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 120;
    }

    public PrescriptionPolygonRecord GetPolygonAt(int index)
    {
        return (PrescriptionPolygonRecord)this.GetRecord(index);
    }

    public PrescriptionPolygonRecord CreatePolygon()
    {
        PrescriptionPolygonRecord p = new PrescriptionPolygonRecord((uint)Records.Count, prescriptionName);

        this.AddRecord(p, true);

        return p;
    }

    /// <summary>
    /// Passes the same x and y to ApplyOrigin on each record, looping over the full record count
    /// through GetPolygonAt.
    /// </summary>
    public void TransformPolygons(double x, double y)
    {
        int c = this.GetRecordCount();
        for (int i = 0; i < c; i++)
            this.GetPolygonAt(i).ApplyOrigin(x, y);
    }
}
