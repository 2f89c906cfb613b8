/*
 * Wraps a field notes data file that is expected to hold exactly one record; Save returns that
 * record and ValidateFile checks it.
 */
using BelviTia;

internal class FieldNotesFile : DataFile
{
    public FieldNotesFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.FieldNotes;
    }

    /// <summary>
    /// Used by Duplicate to create an empty, loaded, writable instance for the copied records.
    /// </summary>
    protected FieldNotesFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.FieldNotes;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        FieldNotesFile d = new FieldNotesFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    /// <summary>
    /// Returns the first non-deleted record, stopping the loop once one is found, or null when
    /// every record is deleted.
    /// </summary>
    public FieldNotesRecord Save()
    {
        int c = this.GetRecordCount();
        FieldNotesRecord f = null;

        for(int i = 0; i < c && f == null; i++)
        {
            if (!Records[i].IsDeleted())
                f = (FieldNotesRecord)Records[i];
        }

        return f;
    }

    public override int EstimatedRecordSize()
    {
        return 133;
    }

    /// <summary>
    /// The file is valid only with exactly one record whose soil series code passes the SUID check.
    /// </summary>
    public override bool ValidateFile()
    {
        if (this.GetRecordCount() != 1)
            return false;

        FieldNotesRecord f = this.Save();
        if (f == null)
            return false;

        if (V2_SUID.IsSUIDValid(f.GetSoilSeriesCode()) == false)
            return false;

        return true;
    }
}
