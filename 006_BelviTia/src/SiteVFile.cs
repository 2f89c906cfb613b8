using BelviTia;
using System.IO;

/// <summary>
/// Task log of yield (trip setup) records.
/// </summary>
internal class SiteVFile : SummaryLogFile<BaseRecord>
{
    public SiteVFile(string path, bool readOnly) : base(path, readOnly, V2Record.V2RecTypes.TripSetup)
    {
    }

    private SiteVFile(string path) : base(path, V2Record.V2RecTypes.TripSetup)
    {
    }

    /// <summary>
    /// Makes the copy under the given directory with this log's own file name, then fills it with
    /// this log's records.
    /// </summary>
    public override DataFile Duplicate(string path, bool reload = true)
    {
        SiteVFile dst = new SiteVFile(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 64;
    }
}
