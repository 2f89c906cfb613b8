/*
 * Manages a prescription setup data file with one header record and a companion file chosen by
 * prescription type. The companion is a polygons file at the extension-less path plus "g" for grid
 * prescriptions, or a raster file at that path plus "r" otherwise. GetPolygons and GetRecordCount
 * open a companion only when its path has content, then cache it in a field. Duplicate copies both
 * companions and the header, and OnSynchronize merges in or copies the companion of the source's
 * type. UpdateRecordsForSave rewrites the origin when it holds the sentinel, sets the item count,
 * and saves the companions.
 */
using System;

using BelviTia;

internal class PrescriptionSetupFile : DataFile
{
    /// <summary>
    /// Grid companion: null until the new-file constructor creates it, GetPolygons opens it or
    /// OnSynchronize copies it.
    /// </summary>
    private PrescriptionPolygonsFile polygons;

    /// <summary>
    /// Raster companion, filled in the same ways through GetRecordCount.
    /// </summary>
    private PrescriptionRasterFile raster;

    public PrescriptionSetupFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.PrescriptionSetup;

        polygons = null;
        raster = null;
    }

    /// <summary>
    /// The header goes in first because its type decides which companion is built. Only that
    /// companion is created, and the other stays null.
    /// </summary>
    public PrescriptionSetupFile(string path, string id, string name, PrescriptionSetupRecord.V2_PrescriptionTypes type)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.PrescriptionSetup;

        PrescriptionSetupRecord f = new PrescriptionSetupRecord(id, name, type);

        this.AddRecord(f, true);

        string s;
        if (f.GetPrescriptionType() == PrescriptionSetupRecord.V2_PrescriptionTypes.PT_Grid)
        {
            s = this.GetRecordType();

            polygons = new PrescriptionPolygonsFile(s, id, name);
            raster = null;
        }
        else
        {
            s = this.GetRasterFilePath();

            raster = new PrescriptionRasterFile(s, id, name);
            polygons = null;
        }
    }

    /// <summary>
    /// Used by Duplicate to attach companions that have already been copied.
    /// </summary>
    private PrescriptionSetupFile(string path, PrescriptionRasterFile rasterFile, PrescriptionPolygonsFile polygonsFile)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.PrescriptionSetup;

        polygons = polygonsFile;
        raster = rasterFile;
    }

    /// <summary>
    /// Copies whichever companions can be opened into the directory, then builds a new setup
    /// holding those copies and copies the header records into it.
    /// </summary>
    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        PrescriptionRasterFile rasterCopy = null;
        if (this.GetRecordCount() != null)
        {
            System.IO.Path.Combine(directory, this.GetRecordCount().GetFileName());
            rasterCopy = (PrescriptionRasterFile)this.GetRecordCount().Duplicate(directory, true);
        }

        PrescriptionPolygonsFile polygonsCopy = null;
        if (this.GetPolygons() != null)
        {
            System.IO.Path.Combine(directory, this.GetPolygons().GetFileName());
            polygonsCopy = (PrescriptionPolygonsFile)this.GetPolygons().Duplicate(directory, true);
        }

        PrescriptionSetupFile c = new PrescriptionSetupFile(System.IO.Path.Combine(directory, this.GetFileName()), rasterCopy, polygonsCopy);
        c.CopyRecordsFrom(this);

        return c;
    }

    public override int EstimatedRecordSize()
    {
        return 42;
    }

    /// <summary>
    /// Returns the first non-deleted header, or null when there is none.
    /// </summary>
    public PrescriptionSetupRecord Save()
    {
        int c = base.GetRecordCount();

        if (c > 0)
        {
            for (int i = 0; i < c; i++)
            {
                V2Record r = Records[i];
                if (!r.IsDeleted())
                {
                    return (PrescriptionSetupRecord)r;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Opens the polygons file at the "g" path only when that path has content, naming it after the
    /// header's name or null when no header exists. A null result is not cached, so later calls try
    /// again.
    /// </summary>
    public PrescriptionPolygonsFile GetPolygons()
    {
        if (polygons == null)
        {
            string dir_name = this.GetRecordType();
            if (DataFile.HasContent(dir_name))
                polygons = new PrescriptionPolygonsFile(dir_name, this.IsReadOnly, this.Save()?.GetName());
        }

        return polygons;
    }

    /// <summary>
    /// Returns the raster companion, opening it from the "r" path when that path has content;
    /// otherwise it returns null until a later call finds the file.
    /// </summary>
    public PrescriptionRasterFile GetRecordCount()
    {
        if (raster == null)
        {
            string dir_name = this.GetRasterFilePath();
            if (DataFile.HasContent(dir_name))
                raster = new PrescriptionRasterFile(dir_name, this.IsReadOnly, this.Save()?.GetName());
        }

        return raster;
    }

    /// <summary>
    /// Requires exactly one header with a SUID-valid name and id string and a timestamp year inside
    /// the accepted window. Its origin latitude must be within -90..90 and its longitude within
    /// -180..180. A grid or raster type also needs content at its companion path, and any other
    /// type fails. A header still holding the 200 latitude sentinel fails here.
    /// </summary>
    public override bool ValidateFile()
    {
        if (base.GetRecordCount() != 1)
            return false;

        PrescriptionSetupRecord p = this.Save();
        if (p == null)
            return false;

        if (!V2_SUID.IsSUIDValid(p.GetName()))
            return false;

        if (!V2_SUID.IsSUIDValid(p.GetIdString()))
            return false;

        System.DateTime dt = p.GetTimestamp();

        if (dt.Year < 1999 || dt.Year > 2050)
            return false;

        if (p.GetOriginLatitude() < -90.0 || p.GetOriginLatitude() > 90.0)
            return false;

        if (p.GetOriginLongitude() < -180.0 || p.GetOriginLongitude() > 180.0)
            return false;

        if (p.GetPrescriptionType() == PrescriptionSetupRecord.V2_PrescriptionTypes.PT_Grid)
        {
            string name = this.GetRecordType();
            if (!DataFile.HasContent(name))
                return false;
        }
        else if (p.GetPrescriptionType() == PrescriptionSetupRecord.V2_PrescriptionTypes.PT_Raster)
        {
            string name = this.GetRasterFilePath();
            if (!DataFile.HasContent(name))
                return false;
        }
        else
            return false;

        return true;
    }




    // protected methods

    protected string GetRecordType()
    {
        // Grid companion path: FilePath up to its last dot plus "g"; for example, "C:/rx/P1.v2"
        // gives "C:/rx/P1g".
        string @base = FilePath.Substring(0, FilePath.LastIndexOf('.'));
        string grid_dir = @base + "g";

        return grid_dir;
    }

    /// <summary>
    /// Raster companion path: the same stem plus "r"; for example, "C:/rx/P1.v2" gives "C:/rx/P1r".
    /// </summary>
    protected string GetRasterFilePath()
    {
        string @base = FilePath.Substring(0, FilePath.LastIndexOf('.'));
        string raster_dir = @base + "r";

        return raster_dir;
    }

    /// <summary>
    /// Takes the companion that matches the source header's type. It merges into this file's
    /// companion when one can be opened; otherwise it duplicates the source companion into the
    /// directory of this file's companion path. The source must have a header, because its type is
    /// read directly.
    /// </summary>
    protected override void OnSynchronize(DataFile other)
    {
        var source = (PrescriptionSetupFile)other;
        if (source.Save().GetPrescriptionType() == PrescriptionSetupRecord.V2_PrescriptionTypes.PT_Grid)
        {
            PrescriptionPolygonsFile source_grid_dir = source.GetPolygons();
            if (source_grid_dir != null)
            {
                PrescriptionPolygonsFile target_dir = this.GetPolygons();
                if (target_dir != null)
                    target_dir.MergeFrom(source_grid_dir);

                else
                    polygons = (PrescriptionPolygonsFile)source_grid_dir.Duplicate(System.IO.Path.GetDirectoryName(this.GetRecordType()), true);
            }

        }
        else  // Raster
        {
            PrescriptionRasterFile source_raster_dir = source.GetRecordCount();
            if (source_raster_dir != null)
            {
                PrescriptionRasterFile target_dir = this.GetRecordCount();
                if (target_dir != null)
                    target_dir.MergeFrom(source_raster_dir);

                else
                    raster = (PrescriptionRasterFile)source_raster_dir.Duplicate(System.IO.Path.GetDirectoryName(this.GetRasterFilePath()), true);
            }
        }
    }

    protected override void UpdateRecordsForSave()
    {
        PrescriptionSetupRecord sr = this.Save();
        if (sr != null && sr.GetOriginLatitude() == 200)    // A value of 200 means the origin was the NW corner so it will need to be changed after rotating the prescription.
        {
            // The first point of the first polygon's boundary becomes the new origin.
            if (polygons != null && polygons.GetRecordCount() > 0)
            {
                long x = 0, y = 0;

                var corner = this.polygons.GetPolygonAt(0).GetBoundary().GetPoint(0);
                // The long casts truncate toward zero, so 45.87 becomes 45; the truncated values
                // are both applied to the polygons and stored in the header.
                x = (long)corner.GetLatitude();
                y = (long)corner.GetLongitude();

                this.polygons.TransformPolygons(x, y);

                sr.SetOriginLatitude(x);
                sr.SetOriginLongitude(y);
            }
            else if (this.raster != null && raster.GetRecordCount() > 0)
            {
                long x = 0, y = 0;
                // For a raster, the origin comes from the current raster record, and the truncated
                // values are passed to SetCellSize.
                double ox = this.raster.Save().GetOrigin().GetLatitude();
                double oy = raster.Save().GetOrigin().GetLongitude();

                x = (long)ox;
                y = (long)oy;

                this.raster.SetCellSize(x, y);

                sr.SetOriginLatitude(x);
                sr.SetOriginLongitude(y);
            }
        }

        // The item count is the polygon record count, or the raster record's cell count; when both
        // companions are loaded, the raster value is written last and wins. Both steps use sr
        // directly, so a header must exist whenever a companion is loaded.
        if (this.polygons != null)
        {
            sr.SetItemCount(polygons.GetRecordCount());
            // PrescriptionPolygonsFile declares no Save of its own, so this call runs the DataFile
            // save.
            this.polygons.Save();
        }


        if (this.raster != null)
        {
            // The cast to DataFile below selects the base save, because the raster file's own Save
            // only returns its current record.
            var rasterRecord = this.raster.Save();
            if (rasterRecord != null)
                sr.SetItemCount(rasterRecord.GetCellCount());
            ((DataFile)this.raster).Save();
        }
    }
}
