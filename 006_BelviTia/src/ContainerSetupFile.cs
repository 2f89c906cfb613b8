/*
 * Keeps container setup records for a DataFile whose RecordType is ContainerSetup, and returns
 * them cast to ContainerRecord. Lookups by index hide records marked deleted. Both adding methods
 * load the file before they append, so records read from disk stay ahead of new ones.
 */
using BelviTia;
using System.IO;

internal class ContainerSetupFile : DataFile
{
    public ContainerSetupFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.ContainerSetup;
    }
    /// <summary>
    /// Builds an empty file in memory. IsLoaded is already true, so no lazy Load ever reads an
    /// existing file at path, and a later Save replaces that file's contents.
    /// </summary>
    public ContainerSetupFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.ContainerSetup;
    }
    public override DataFile Duplicate(string directory, bool deep = true)
    {
        ContainerSetupFile item = new ContainerSetupFile(Path.Combine(directory, this.GetFileName()));
        item.CopyRecordsFrom(this);
        return item;
    }

    public ContainerRecord GetContainerSetup(int index)
    {
        int num = this.GetRecordCount();
        if (index < 0 || index >= num)
        {
            return null;
        }
        ContainerRecord container = (ContainerRecord)Records[index];
        if (!container.IsDeleted())
        {
            return container;
        }
        return null;
    }
    public ContainerRecord FindContainerSetup(string name)
    {
        return (ContainerRecord)this.FindRecordByName(name);
    }
    public ContainerRecord AddContainerSetup(ContainerRecord container, bool own)
    {
        if (IsReadOnly)
        {
            throw new CardException(4002u);
        }
        ContainerRecord record = container;
        if (!own)
        {
            record = (ContainerRecord)container.Duplicate();
        }
        if (!IsLoaded)
        {
            this.Load();
        }
        Records.Add(record);
        return record;
    }
    /// <summary>
    /// Hides the base getter and instead appends a new ContainerRecord with a fresh SUID and a
    /// resource-string name. On a read-only file this returns null, whereas AddContainerSetup
    /// throws.
    /// </summary>
    public new ContainerRecord GetRecordType()
    {
        if (IsReadOnly)
        {
            return null;
        }
        ContainerRecord container = new ContainerRecord(V2_SUID.GenerateSUID(), StringResources.LookupString(8231));
        if (!IsLoaded)
        {
            this.Load();
        }
        Records.Add(container);
        return container;
    }

    public override int EstimatedRecordSize()
    {
        return 77;
    }
}
