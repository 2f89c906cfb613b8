using BelviTia;

/// <summary>
/// Base of the task's log files that hold records of one type and are read through their first
/// live record (a summary or setup record); null when there is none. A record of another type
/// in the file reads as null too.
/// </summary>
internal abstract class SummaryLogFile<T> : DataFile where T : V2Record
{
    protected SummaryLogFile(string path, bool readOnly, V2Record.V2RecTypes type) : base(path, readOnly)
    {
        RecordType = type;
    }

    protected SummaryLogFile(string path, V2Record.V2RecTypes type)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = type;
    }

    public T a()
    {
        int c = GetRecordCount();
        for (int i = 0; i < c; i++)
        {
            if (!Records[i].IsDeleted())
            {
                return Records[i] as T;
            }
        }
        return null;
    }
}
