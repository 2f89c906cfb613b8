/*
 * Wraps a harvest load summary data file that is expected to hold one FlowSource record; Save
 * returns that record and ValidateFile checks it.
 */
using System;

using BelviTia;

internal class HarvestLoadSummaryFile : DataFile
{
    public HarvestLoadSummaryFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.HarvestLoadSummary;
        ErrorLogger = null;
    }

    private HarvestLoadSummaryFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.HarvestLoadSummary;
        ErrorLogger = null;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        HarvestLoadSummaryFile d = new HarvestLoadSummaryFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 183;
    }

    /// <summary>
    /// The file is valid only with exactly one record that is not deleted, whose name passes the
    /// SUID check and whose timestamp year lies inside the accepted window.
    /// </summary>
    public override bool ValidateFile()
    {
        if (this.GetRecordCount() != 1)
            return false;

        FlowSource l = this.Save();
        if (l == null)
            return false;

        if (V2_SUID.IsSUIDValid(l.GetName()) == false)
            return false;

        System.DateTime dt = l.GetTimestamp();

        if (dt.Year < 1999 || dt.Year > 2050)
            return false;

        return true;
    }

    /// <summary>
    /// Returns the first non-deleted record cast to FlowSource, or null when no record exists or
    /// all are deleted.
    /// </summary>
    public FlowSource Save()
    {
        int c = this.GetRecordCount();

        for (int i = 0; i < c; i++)
        {
            V2Record r = Records[i];
            if (!r.IsDeleted())
            {
                return (FlowSource)r;
            }
        }

        return null;
    }
}
