using BelviTia;
using System.IO;

/// <summary>
/// A field's obstacle file: obstacle polygon records sharing the field's id as record name.
/// </summary>
internal class ObstacleCollectionNative : DataFile
{
    private string recordName;

    public ObstacleCollectionNative(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.ObstaclePolygons;
    }

    public ObstacleCollectionNative(string path, string name)
    {
        recordName = name;
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.ObstaclePolygons;
    }

    private ObstacleCollectionNative(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.ObstaclePolygons;
    }

    public override DataFile Duplicate(string directory, bool deep = true)
    {
        ObstacleCollectionNative item = new ObstacleCollectionNative(Path.Combine(directory, GetFileName()));
        item.recordName = recordName;
        item.CopyRecordsFrom(this);
        return item;
    }

    public override int EstimatedRecordSize()
    {
        return 100;
    }

    /// <summary>
    /// The obstacle at index, or null past the end.
    /// </summary>
    public ObstacleNative a(int index)
    {
        return GetRecord(index) as ObstacleNative;
    }

    /// <summary>
    /// A new obstacle, added to the file; its id is the current record count.
    /// </summary>
    public ObstacleNative b()
    {
        ObstacleNative obstacle = new ObstacleNative((uint)GetRecordCount(), recordName);
        AddRecord(obstacle, true);
        return obstacle;
    }

    /// <summary>
    /// Renames the file's records to the given field id.
    /// </summary>
    public void c(string name)
    {
        recordName = name;
        for (int i = 0; i < GetRecordCount(); i++)
        {
            GetRecord(i).SetName(name);
        }
    }
}
