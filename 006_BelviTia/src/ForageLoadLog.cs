using BelviTia;
using System.IO;

/// <summary>
/// Task log of forage harvest summary records.
/// </summary>
internal class ForageLoadLog : SummaryLogFile<ForageRecord>
{
    public ForageLoadLog(string path, bool readOnly) : base(path, readOnly, V2Record.V2RecTypes.ForageHarvestSummary)
    {
    }

    private ForageLoadLog(string path) : base(path, V2Record.V2RecTypes.ForageHarvestSummary)
    {
    }

    /// <summary>
    /// Makes the copy under the given directory with this log's own file name, then fills it with
    /// this log's records.
    /// </summary>
    public override DataFile Duplicate(string path, bool reload = true)
    {
        ForageLoadLog dst = new ForageLoadLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 64;
    }
}
