using BelviTia;
using System.IO;

/// <summary>
/// Task log of service (maintenance) records.
/// </summary>
internal class MaintenanceLog : SummaryLogFile<V2Record>
{
    public MaintenanceLog(string path, bool readOnly) : base(path, readOnly, V2Record.V2RecTypes.ServiceRecord)
    {
    }

    private MaintenanceLog(string path) : base(path, V2Record.V2RecTypes.ServiceRecord)
    {
    }

    /// <summary>
    /// Makes the copy under the given directory with this log's own file name, then fills it with
    /// this log's records.
    /// </summary>
    public override DataFile Duplicate(string path, bool reload = true)
    {
        MaintenanceLog dst = new MaintenanceLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 64;
    }
}
