/*
 * Manages a boundary polygons file whose new records take the name held in recordName.
 * AddPolygonsRecord numbers each new record by the current list length. Before each write,
 * UpdateRecordsForSave refreshes every record's size from its first point and resyncs recordName
 * from the records.
 */
using BelviTia;
using System.IO;

internal class PolygonsFile : DataFile
{
    private string recordName;
    public PolygonsFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.BoundaryPolygons;
        if (Records.Count > 0)
        {
            V2Record record = Records[0];
            BoundaryPolygonsRecord polygons = (BoundaryPolygonsRecord)record;
            recordName = ((V2Record)polygons).GetName();
        }
    }
    /// <summary>
    /// Starts an empty in-memory file, and every record added later gets name.
    /// </summary>
    public PolygonsFile(string path, string name)
    {
        recordName = name;
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.BoundaryPolygons;
    }
    private PolygonsFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.BoundaryPolygons;
    }
    public override DataFile Duplicate(string directory, bool deep = true)
    {
        PolygonsFile item = new PolygonsFile(Path.Combine(directory, this.GetFileName()));
        item.CopyRecordsFrom(this);
        return item;
    }
    public BoundaryPolygonsRecord GetPolygonsRecord(int index)
    {
        return (BoundaryPolygonsRecord)this.GetRecord(index);
    }
    public BoundaryPolygonsRecord AddPolygonsRecord()
    {
        // The id is the list length at the time of the call, so the third record added to an empty
        // file gets 2. The list is not loaded first.
        BoundaryPolygonsRecord result = new BoundaryPolygonsRecord((uint)Records.Count, recordName);
        this.AddRecord(result, true);
        return result;
    }
    public override int EstimatedRecordSize()
    {
        return 100;
    }
    protected override void UpdateRecordsForSave()
    {
        int num = this.GetRecordCount();
        for (int i = 0; i < num; i++)
        {
            BoundaryPolygonsRecord polygons = this.GetPolygonsRecord(i);
            if (polygons != null)
            {
                polygons.InitSizeFromFirstPoint();
            }
            V2Record record = polygons;
            // recordName follows each record in turn, so after the loop it holds the last record's
            // name.
            if (recordName != record.GetName())
            {
                recordName = record.GetName();
            }
        }
    }
}
