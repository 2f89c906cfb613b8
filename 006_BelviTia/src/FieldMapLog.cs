using BelviTia;
using System.IO;

/// <summary>
/// Task log of field map (as-applied GPS summary) records.
/// </summary>
internal class FieldMapLog : SummaryLogFile<ProfileTable>
{
    /// <summary>
    /// Opens the file at path with the as-applied GPS summary record type.
    /// </summary>
    public FieldMapLog(string path, bool readOnly) : base(path, readOnly, V2Record.V2RecTypes.AsAppliedGPSSummary)
    {
    }

    /// <summary>
    /// Only Duplicate uses this, to create the copy's file.
    /// </summary>
    private FieldMapLog(string path) : base(path, V2Record.V2RecTypes.AsAppliedGPSSummary)
    {
    }

    public override DataFile Duplicate(string path, bool reload = true)
    {
        // The copy keeps this file's name and only changes folder.
        FieldMapLog dst = new FieldMapLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 64;
    }

    public ProfileTable GetProfileTable()
    {
        return a();
    }
}
