using BelviTia;
using System.IO;

/// <summary>
/// Task log of cotton load summary records.
/// </summary>
internal class CottonHarvestLog : SummaryLogFile<CottonIndexSource>
{
    /// <summary>
    /// Opens the file at path with the cotton load summary record type.
    /// </summary>
    public CottonHarvestLog(string path, bool readOnly) : base(path, readOnly, V2Record.V2RecTypes.CottonLoadSummary)
    {
    }

    /// <summary>
    /// Only Duplicate uses this; the copy keeps the file name in the new folder.
    /// </summary>
    private CottonHarvestLog(string path) : base(path, V2Record.V2RecTypes.CottonLoadSummary)
    {
    }

    public override DataFile Duplicate(string path, bool reload = true)
    {
        CottonHarvestLog dst = new CottonHarvestLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 64;
    }
}
