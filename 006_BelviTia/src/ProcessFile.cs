using BelviTia;
using System.IO;

/// <summary>
/// A field's variety zone file: one variety zone chart record (grid and products).
/// </summary>
internal class ProcessFile : DataFile
{
    public ProcessFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.VarietyZoneSetup;
    }

    /// <summary>
    /// A new file holding a new chart with the given id and name.
    /// </summary>
    public ProcessFile(string path, string id, string name)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.VarietyZoneSetup;
        AddRecord(new ChartInfoRecord(id, name), true);
    }

    /// <summary>
    /// A file read from a stream of its records (a field's variety zones being imported); when the
    /// stream holds no chart, a new chart with the given id and name is added.
    /// </summary>
    public ProcessFile(BinaryReader reader, string path, string name, string id) : this(path)
    {
        while (reader.BaseStream.Position < reader.BaseStream.Length)
        {
            V2Record record = V2Record.Read(reader, out bool skipped);
            if (skipped)
            {
                SkippedCount++;
            }
            else
            {
                AddRecord(record, true);
            }
        }
        if (a() == null)
        {
            AddRecord(new ChartInfoRecord(id, name), true);
        }
    }

    /// <summary>
    /// Returns the chart record (as PrescriptionSetupFile.Save returns its header); nothing is written.
    /// </summary>
    public new V2Record Save()
    {
        return a();
    }

    private ProcessFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.VarietyZoneSetup;
    }

    public override DataFile Duplicate(string directory, bool deep = true)
    {
        ProcessFile item = new ProcessFile(Path.Combine(directory, GetFileName()));
        item.CopyRecordsFrom(this);
        return item;
    }

    public override int EstimatedRecordSize()
    {
        return 600;
    }

    /// <summary>
    /// The chart, or null when the file holds none.
    /// </summary>
    public ChartInfoRecord a()
    {
        for (int i = 0; i < GetRecordCount(); i++)
        {
            if (!GetRecord(i).IsDeleted())
            {
                return GetRecord(i) as ChartInfoRecord;
            }
        }
        return null;
    }

    /// <summary>
    /// Sets the chart's grid: origin, spacing and size.
    /// </summary>
    public void d(double xMin, double xRes, double yMin, double yRes, int numX, int numY)
    {
        ChartInfoRecord chart = a();
        if (chart != null)
        {
            chart.SetGrid(yMin, xMin, xRes, yRes, numX, numY);
            chart.Stamp();
        }
    }
}
