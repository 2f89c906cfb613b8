using BelviTia;
using System.IO;

/// <summary>
/// Task log of cane harvest summary records.
/// </summary>
internal class CaneSummaryFile : SummaryLogFile<CaneHarvestSummaryRecord>
{
    /// <summary>
    /// Opens the file at path with the cane harvest summary record type.
    /// </summary>
    public CaneSummaryFile(string path, bool readOnly) : base(path, readOnly, V2Record.V2RecTypes.CaneHarvestSummary)
    {
    }

    /// <summary>
    /// Only Duplicate uses this; the copy keeps the file name in the new folder.
    /// </summary>
    private CaneSummaryFile(string path) : base(path, V2Record.V2RecTypes.CaneHarvestSummary)
    {
    }

    public override DataFile Duplicate(string path, bool reload = true)
    {
        CaneSummaryFile dst = new CaneSummaryFile(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 64;
    }
}
