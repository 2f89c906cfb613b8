/*
 * Wraps a grower setup data file of grower records, with indexed and name lookup and methods that
 * append records after loading the file. On a read-only file, AddGrower throws, while the create
 * methods return null.
 */
using System;

using BelviTia;

internal class GrowerSetupFile : DataFile
{
    public GrowerSetupFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.GrowerSetup;
    }

    /// <summary>
    /// Creates an empty, loaded, writable instance, which Duplicate fills with the copied records.
    /// </summary>
    public GrowerSetupFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.GrowerSetup;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        GrowerSetupFile d = new GrowerSetupFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public GrowerSetupRecord GetGrowerAt(int index)
    {
        return (GrowerSetupRecord)this.GetRecord(index);
    }

    public GrowerSetupRecord GetGrowerById(string name)
    {
        return (GrowerSetupRecord)this.FindRecordByName(name);
    }

    /// <summary>
    /// Returns the instance actually stored, which is a duplicate unless noCopy is true. Callers
    /// that edit the grower afterwards must use the returned object.
    /// </summary>
    public GrowerSetupRecord AddGrower(GrowerSetupRecord record, bool noCopy)
    {
        if (IsReadOnly)
            throw new CardException(4002);

        GrowerSetupRecord r = record;
        if (!noCopy)
            r = (GrowerSetupRecord)record.Duplicate();

        if (!IsLoaded)
            Load();

        Records.Add(r);

        return r;
    }

    /// <summary>
    /// Appends a grower with a generated SUID and a default name, or returns null on a read-only
    /// file.
    /// </summary>
    public GrowerSetupRecord GetRecordType()
    {
        if (IsReadOnly)
            return null;

        GrowerSetupRecord g = new GrowerSetupRecord(V2_SUID.GenerateSUID(), "All Growers");
        if (!IsLoaded)
            Load();
        Records.Add(g);

        return g;
    }

    /// <summary>
    /// The read-only check runs first, so a read-only file returns null even for a bad id.
    /// Otherwise the id must pass the SUID check and be 8 characters after trimming.
    /// </summary>
    public GrowerSetupRecord CreateGrowerWithId(string id)
    {
        if (IsReadOnly)
            return null;

        if (V2_SUID.IsSUIDValid(id) == false || id.Trim().Length != 8)
            throw new System.ArgumentException("ID must be 8 characters long", "id");

        GrowerSetupRecord g = new GrowerSetupRecord(id, "Grower");
        if (!IsLoaded)
            Load();
        Records.Add(g);

        return g;
    }

    public override int EstimatedRecordSize()
    {
        return 18;
    }
}
