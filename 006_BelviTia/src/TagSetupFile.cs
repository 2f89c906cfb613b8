/*
 * Wraps a tag setup data file of tag records, with indexed and name lookup and methods that append
 * records after loading the file.
 */
using BelviTia;

internal class TagSetupFile : DataFile
{
    public TagSetupFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.TagSetup;
    }

    public TagSetupFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.TagSetup;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        TagSetupFile d = new TagSetupFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 18;
    }

    public TagSetupRecord GetTagAt(int index)
    {
        return (TagSetupRecord)this.GetRecord(index);
    }

    public TagSetupRecord GetTagById(string name)
    {
        return (TagSetupRecord)this.FindRecordByName(name);
    }

    /// <summary>
    /// Throws CardException on a read-only file. The returned instance is the stored one, which is
    /// a copy unless noCopy is true.
    /// </summary>
    public TagSetupRecord AddTag(TagSetupRecord record, bool noCopy)
    {
        if (IsReadOnly)
            throw new CardException(4002);

        TagSetupRecord r = record;
        if (!noCopy)
            r = (TagSetupRecord)record.Duplicate();

        if (!IsLoaded)
            Load();

        Records.Add(r);

        return r;
    }

    /// <summary>
    /// Appends a tag with the given id and a default name, or returns null on a read-only file; the
    /// id is not validated.
    /// </summary>
    public TagSetupRecord CreateTag(string id)
    {
        if (IsReadOnly)
            return null;

        TagSetupRecord x = new TagSetupRecord(id, "Tagged Location");

        if (!IsLoaded)
            Load();

        Records.Add(x);

        return x;
    }
}
