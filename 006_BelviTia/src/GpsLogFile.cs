/*
 * Wraps a GPS log data file and finds position records by id in file order; FindFirst and FindNext
 * act together as a cursor over the records.
 */
using BelviTia;

internal class GpsLogFile : DataFile
{
    public GpsLogFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.GpsLog;
    }

    protected GpsLogFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.GpsLog;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        GpsLogFile d = new GpsLogFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 41;
    }

    public GpsPositionRecord FindFirst(uint id)
    {
        int x = 0;
        return this.FindNext(id, ref x);
    }

    /// <summary>
    /// Scans from start for the next non-null, non-deleted record with the id. On a match, start is
    /// set to the following index so the next call resumes there; for example, a match at 4 sets
    /// start to 5. When nothing is found, start resets to 0 and the method returns null.
    /// </summary>
    public GpsPositionRecord FindNext(uint id, ref int start)
    {
        int c = this.GetRecordCount();

        for (int i = start; i < c; i++)
        {
            V2Record r = Records[i];
            if (r != null && !r.IsDeleted())
            {
                if (r.GetId() == id)
                {
                    start = i + 1;
                    return (GpsPositionRecord)r;
                }
            }
        }

        start = 0;

        return null;
    }
}
