/*
 * Wraps a swath vehicle datum data file whose records share one datum name. Save appends a new
 * record numbered by the current count each time it runs, while FindDatum returns the first
 * non-deleted record.
 */
using System;

using BelviTia;

internal class SwathVehicleDatumFile : DataFile
{
    /// <summary>
    /// Name given to the records that Save creates; the loading constructor reads it from the first
    /// record when one exists.
    /// </summary>
    private string datumName;

    public SwathVehicleDatumFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.SwathVehicleDatum;
        if (Records.Count > 0)
            this.datumName = ((SwathVehicleDatumRecord)Records[0]).GetName();
    }

    /// <summary>
    /// Starts a new file holding one record numbered 0 that carries the given name.
    /// </summary>
    public SwathVehicleDatumFile(string path, string name)
    {
        this.datumName = name;
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.SwathVehicleDatum;

        this.Save();
    }

    private SwathVehicleDatumFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.SwathVehicleDatum;
    }

    /// <summary>
    /// Each call grows the file: an empty file gets record 0, and the next call adds record 1.
    /// </summary>
    public SwathVehicleDatumRecord Save()
    {
        SwathVehicleDatumRecord o = new SwathVehicleDatumRecord((uint)Records.Count, this.datumName);

        this.AddRecord(o, true);

        return o;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        SwathVehicleDatumFile d = new SwathVehicleDatumFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 57;
    }

    /// <summary>
    /// Any exception during the scan increments SkippedCount and yields null.
    /// </summary>
    public SwathVehicleDatumRecord FindDatum()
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
                        return (SwathVehicleDatumRecord)r;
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
