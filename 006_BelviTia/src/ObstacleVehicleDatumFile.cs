/*
 * Wraps an obstacle vehicle datum data file whose records share one datum name. Here Save creates
 * and appends a new record numbered by the current count rather than returning an existing one.
 * FindDatum returns the first non-deleted record.
 */
using System;

using BelviTia;

internal class ObstacleVehicleDatumFile : DataFile
{
    /// <summary>
    /// Name given to each record that Save creates; the loading constructor reads it from the first
    /// record when one exists.
    /// </summary>
    private string datumName;

    public ObstacleVehicleDatumFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.ObstacleVehicleDatum;
        if (Records.Count > 0)
            this.datumName = ((ObstacleVehicleDatumRecord)Records[0]).GetName();
    }

    /// <summary>
    /// Starts a new file holding one record numbered 0 that carries the given name.
    /// </summary>
    public ObstacleVehicleDatumFile(string path, string name)
    {
        this.datumName = name;
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.ObstacleVehicleDatum;

        this.Save();
    }

    private ObstacleVehicleDatumFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.ObstacleVehicleDatum;
    }

    /// <summary>
    /// Each call grows the file: an empty file gets record 0, and the next call adds record 1.
    /// </summary>
    public ObstacleVehicleDatumRecord Save()
    {
        ObstacleVehicleDatumRecord o = new ObstacleVehicleDatumRecord((uint)Records.Count, this.datumName);

        this.AddRecord(o, true);

        return o;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        ObstacleVehicleDatumFile d = new ObstacleVehicleDatumFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 56;
    }

    /// <summary>
    /// Any exception during the scan, such as a failed cast, is counted in SkippedCount and turns
    /// into a null result.
    /// </summary>
    public ObstacleVehicleDatumRecord FindDatum()
    {
        try
        {
            int c = this.GetRecordCount();

            if (c > 0)
            {
                for (int i = 0; i < c; i++)
                {
                    V2Record r = Records[i];
                    if (!r.IsDeleted())
                    {
                        return (ObstacleVehicleDatumRecord)r;
                    }
                }
            }

            return null;
        }
        catch (System.Exception)
        {
            SkippedCount++;
            return null;
        }
    }

    /// <summary>
    /// Accepts every file without checking its records.
    /// </summary>
    public override bool ValidateFile()
    {
        return true;
    }
}
