/*
 * Wraps an operator setup data file of operator records, with indexed and name lookup and methods
 * that append records after loading the file.
 */
using BelviTia;

internal class OperatorSetupFile : DataFile
{
    public OperatorSetupFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.OperatorSetup;
    }

    public OperatorSetupFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.OperatorSetup;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        OperatorSetupFile d = new OperatorSetupFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 36;
    }

    public OperatorSetupRecord GetOperatorAt(int index)
    {
        return (OperatorSetupRecord)this.GetRecord(index);
    }

    public OperatorSetupRecord GetOperatorById(string name)
    {
        return (OperatorSetupRecord)this.FindRecordByName(name);
    }

    /// <summary>
    /// Throws on a read-only file. It returns the stored instance, which is a copy unless noCopy is
    /// true.
    /// </summary>
    public OperatorSetupRecord AddOperator(OperatorSetupRecord record, bool noCopy)
    {
        if (IsReadOnly)
            throw new CardException(4002);

        OperatorSetupRecord r = record;
        if (!noCopy)
            r = (OperatorSetupRecord)record.Duplicate();

        if (!IsLoaded)
            Load();

        Records.Add(r);

        return r;
    }

    /// <summary>
    /// Uses the given id or a generated SUID, with a placeholder name; a read-only file returns
    /// null only after the id has been chosen.
    /// </summary>
    public OperatorSetupRecord CreateOperator(string id = null)
    {
        id = id != null ? id : V2_SUID.GenerateSUID();		// ids should always be 8 chars (valid) or null

        if (IsReadOnly)
            return null;

        OperatorSetupRecord p = new OperatorSetupRecord(id, "JOHN DOE");

        if (!IsLoaded)
            Load();

        Records.Add(p);

        return p;
    }
}
