using BelviTia;
using System.IO;

/// <summary>
/// Task log of application rate (as-applied summary) records.
/// </summary>
internal class AppRateProductFile : SummaryLogFile<ProductTable>
{
    /// <summary>
    /// Opens the file at path with the as-applied summary record type.
    /// </summary>
    public AppRateProductFile(string path, bool readOnly) : base(path, readOnly, V2Record.V2RecTypes.AsAppliedSummary)
    {
    }

    /// <summary>
    /// Only Duplicate uses this, to create the copy's file.
    /// </summary>
    private AppRateProductFile(string path) : base(path, V2Record.V2RecTypes.AsAppliedSummary)
    {
    }

    public override DataFile Duplicate(string path, bool reload = true)
    {
        // The copy keeps this file's name and only changes folder.
        AppRateProductFile dst = new AppRateProductFile(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 64;
    }

    public ProductTable GetProductTable()
    {
        return a();
    }
}
