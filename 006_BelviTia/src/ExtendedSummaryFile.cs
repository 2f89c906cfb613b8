using BelviTia;
using System.IO;

/// <summary>
/// Task log of extended trip setup records.
/// </summary>
internal class ExtendedSummaryFile : SummaryLogFile<ExtendedSummary>
{
    /// <summary>
    /// Opens the file at path with the extended trip setup record type.
    /// </summary>
    public ExtendedSummaryFile(string path, bool readOnly) : base(path, readOnly, V2Record.V2RecTypes.ExtendedTripSetup)
    {
    }

    /// <summary>
    /// Only Duplicate uses this, to create the copy's file.
    /// </summary>
    private ExtendedSummaryFile(string path) : base(path, V2Record.V2RecTypes.ExtendedTripSetup)
    {
    }

    public override DataFile Duplicate(string path, bool reload = true)
    {
        // The copy keeps this file's name and only changes folder.
        ExtendedSummaryFile dst = new ExtendedSummaryFile(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 64;
    }

    public ExtendedSummary GetSummary()
    {
        return a();
    }
}
