/*
 * Stores a file as a run of binary V2Record entries and holds them in a list that is filled
 * lazily: most readers call Load when IsLoaded is false. Load reads records one after another
 * until the stream ends, and counts those the reader reports as skipped. Save first lets the
 * subclass save related data through UpdateRecordsForSave, then writes every record and trims the
 * file. MergeFrom folds another file of the same record type into this one and keeps the newer
 * copy of records that match. Empty virtual hooks let subclasses react to loading, adding, saving
 * and merging.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal abstract class DataFile
{
    public abstract int EstimatedRecordSize();

    /// <summary>
    /// Records stay in file order. Records marked deleted are not removed, and Save hands every
    /// entry to Write.
    /// </summary>
    protected List<V2Record> Records = new List<V2Record>();
    protected bool IsReadOnly;
    /// <summary>
    /// While this is false, the lazy accessors call Load on first use. Constructors that build a
    /// file in memory set it to true, so the list is not refilled from disk.
    /// </summary>
    protected bool IsLoaded;
    protected string FilePath;
    protected V2Record.V2RecTypes RecordType;
    /// <summary>
    /// Counts the records that V2Record.Read flagged as skipped. Only the constructors reset it, so
    /// each further Load adds to the total.
    /// </summary>
    protected int SkippedCount;
    protected ErrorLogger ErrorLogger;
    public DataFile(string path, bool readOnly)
    {
        FilePath = path;
        IsReadOnly = readOnly;
        IsLoaded = false;
        SkippedCount = 0;
    }
    public DataFile()
    {
        IsLoaded = false;
        IsReadOnly = false;
        SkippedCount = 0;
    }
    /// <summary>
    /// Opening with OpenOrCreate means a missing file is created and then handled as empty. An
    /// empty file is deleted and logged with code 1, or with code 2 if the delete threw, and the
    /// method returns false. A file with any bytes returns true.
    /// </summary>
    public virtual bool ScrubFile(ErrorLogger logger)
    {
        using (FileStream stream = File.Open(FilePath, FileMode.OpenOrCreate))
        {
            if (stream.Length == 0)
            {
                long num = 1;
                // The stream is closed before File.Delete so that this handle does not block the
                // deletion.
                stream.Close();
                try
                {
                    File.Delete(FilePath);
                }
                catch (Exception)
                {
                    num = 2;
                }
                if (logger != null)
                {
                    ErrorEntry errObj = new ErrorEntry
                    {
                        Code = num,
                        Message = FilePath
                    };
                    logger.LogError(errObj);
                }
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Save does not call Load, so a file that was never loaded has an empty list and writes
    /// nothing. It also returns without writing when the file is read-only or its containing folder
    /// is missing. An empty list after UpdateRecordsForSave leaves the old file on disk untouched.
    /// </summary>
    public void Save()
    {
        if (IsReadOnly)
        {
            return;
        }
        string pathName = this.GetDirectory();
        if (!File.Exists(pathName) && !Directory.Exists(pathName))
        {
            return;
        }
        // The hook runs before the empty check, so a subclass's related files are saved even when
        // this file has no records of its own.
        UpdateRecordsForSave();
        if (Records.Count == 0)
        {
            return;
        }
        // OpenOrCreate keeps old bytes past the write position, and SetLength below trims them.
        // For example, a 500-byte file rewritten with 300 bytes ends at 300 bytes.
        using (FileStream stream = new FileStream(FilePath, FileMode.OpenOrCreate))
        {
            BinaryWriter writer = new BinaryWriter(stream);
            try
            {
                for (int i = 0; i < Records.Count; i++)
                {
                    Records[i].Write(writer);
                }
            }
            catch
            {
                throw;
            }
            stream.Flush();
            stream.SetLength(stream.Position);
        }
    }
    /// <summary>
    /// No Load happens here, so a record added before the first access sits ahead of the records a
    /// later lazy Load appends from disk. With own false, a Duplicate is stored and the caller's
    /// object stays separate.
    /// </summary>
    public void AddRecord(V2Record record, bool own)
    {
        V2Record item = record;
        if (!own)
        {
            item = record.Duplicate();
        }
        Records.Add(item);
        OnAddRecord(item);
    }
    public int GetRecordCount()
    {
        if (!IsLoaded && !this.Load())
        {
            return 0;
        }
        return Records.Count;
    }
    public V2Record.V2RecTypes GetRecordType()
    {
        return RecordType;
    }
    public V2Record GetRecord(int index)
    {
        if (!IsLoaded && !this.Load())
        {
            return null;
        }
        if (index < 0 || index >= this.GetRecordCount())
        {
            return null;
        }
        return Records[index];
    }
    /// <summary>
    /// Returns the first record whose id string equals name exactly, deleted records included.
    /// </summary>
    public V2Record FindRecordByName(string name)
    {
        if (!IsLoaded && !this.Load())
        {
            return null;
        }
        int num = this.GetRecordCount();
        for (int i = 0; i < num; i++)
        {
            if (Records[i].GetIdString() == name)
            {
                return Records[i];
            }
        }
        return null;
    }
    public V2Record FindRecordById(uint id)
    {
        int start = 0;
        return this.FindRecordByIdFrom(id, ref start);
    }
    /// <summary>
    /// Scans from start. On a hit, start is set to the match index so a caller can resume at start
    /// + 1; on a miss, start is left as it was.
    /// </summary>
    public V2Record FindRecordByIdFrom(uint id, ref int start)
    {
        if (!IsLoaded && !this.Load())
        {
            return null;
        }
        int num = this.GetRecordCount();
        for (int i = start; i < num; i++)
        {
            if (Records[i].GetId() == id)
            {
                start = i;
                return Records[i];
            }
        }
        return null;
    }
    public int GetSkippedCount()
    {
        if (!IsLoaded)
        {
            this.Load();
        }
        return SkippedCount;
    }
    public string GetFilePath()
    {
        return FilePath;
    }
    public void SetFilePath(string path)
    {
        FilePath = path;
    }
    public string GetDirectory()
    {
        FileInfo fileInfo = new FileInfo(FilePath);
        return fileInfo.DirectoryName;
    }
    public string GetFileName()
    {
        return new FileInfo(FilePath).Name;
    }
    /// <summary>
    /// Copies the file on disk rather than the in-memory records, so unsaved changes are not
    /// included. Any exception yields false.
    /// </summary>
    public bool CopyFileTo(string destination, bool overwrite)
    {
        try
        {
            File.Copy(FilePath, destination, overwrite);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
    public virtual DataFile Duplicate(string directory, bool deep = true)
    {
        return null;
    }
    /// <summary>
    /// GetRecordType is not virtual, so this compares the base RecordType values even in subclasses
    /// that hide the method. Records whose id type is 0 match by id string, and all others match by
    /// numeric id. A local record takes the source's data only when its timestamp is strictly
    /// older: local 10:00 against source 10:05 copies, while equal times keep the local record.
    /// </summary>
    public void MergeFrom(DataFile other)
    {
        if (this.GetRecordType() != other.GetRecordType())
        {
            return;
        }
        int count = other.GetRecordCount();
        int searchStart = 0;
        for (int i = 0; i < count; i++)
        {
            V2Record source = other.GetRecord(i);
            V2Record existing = null;
            if (source.GetIdType() == 0)
            {
                string text = source.GetIdString();
                existing = this.FindRecordByName(text);
            }
            else
            {
                uint id = source.GetId();
                // searchStart is reset for each source record, so a match is found wherever it sits
                // in the local list.
                searchStart = 0;
                existing = this.FindRecordByIdFrom(id, ref searchStart);
            }
            if (existing == null)
            {
                // Unmatched records are appended straight to Records, so OnAddRecord is not called
                // for them.
                existing = source.Duplicate();
                Records.Add(existing);
                continue;
            }
            DateTime dateTime = existing.GetTimestamp();
            DateTime dateTime2 = source.GetTimestamp();
            if (dateTime < dateTime2)
            {
                existing.Copy(ref source);
            }
        }
        OnSynchronize(other);
    }
    public void SetErrorLogger(ErrorLogger logger)
    {
        ErrorLogger = logger;
    }
    public static bool HasContent(string path)
    {
        if (File.Exists(path))
        {
            using (FileStream fileStream = File.Open(path, FileMode.Open))
            {
                return fileStream.Length > 0;
            }
        }
        return false;
    }
    /// <summary>
    /// Deleted records count too, so a file whose records are all marked deleted still passes.
    /// </summary>
    public virtual bool ValidateFile()
    {
        if (!IsLoaded)
        {
            this.Load();
        }
        return Records.Count > 0;
    }
    /// <summary>
    /// Calling Load on a file that is already loaded first clears the list through Unload, so
    /// records are replaced rather than doubled. A missing file is created empty on disk before
    /// reading.
    /// </summary>
    protected bool Load()
    {
        if (IsLoaded)
        {
            this.Unload();
        }
        FileInfo fileInfo = new FileInfo(FilePath);
        if (!fileInfo.Exists)
        {
            fileInfo.Create().Close();
        }
        using (FileStream fileStream = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            BinaryReader br = new BinaryReader(fileStream, Encoding.ASCII);
            V2Record record = null;
            bool skipped = false;
            record = V2Record.Read(br, out skipped);
            bool done = false;
            while (!done)
            {
                if (!skipped)
                {
                    Records.Add(record);
                }
                else
                {
                    SkippedCount++;
                }
                if (br.BaseStream.Position >= br.BaseStream.Length)
                {
                    done = true;
                }
                else
                {
                    record = V2Record.Read(br, out skipped);
                }
            }
            // OnLoadRecords runs while IsLoaded is still false, so a hook that called a lazy
            // accessor would start another Load.
            OnLoadRecords();
            IsLoaded = true;
        }
        return true;
    }
    /// <summary>
    /// IsLoaded stays true after the list is cleared, so accessors then see an empty list without
    /// reading the file again.
    /// </summary>
    protected void Unload()
    {
        if (!IsLoaded)
        {
            return;
        }
        Records.Clear();
        OnUnloadRecords();
    }
    /// <summary>
    /// Reading the source's count forces the source to load. Null entries are skipped and every
    /// other record is duplicated. Setting IsLoaded afterwards stops this copy from reading its own
    /// path, where no file may exist yet.
    /// </summary>
    protected void CopyRecordsFrom(DataFile source)
    {
        int num = source.GetRecordCount();
        for (int i = 0; i < num; i++)
        {
            if (source.Records[i] != null)
            {
                Records.Add(source.Records[i].Duplicate());
            }
        }
        IsLoaded = true;
    }
    /// <summary>
    /// These hooks have empty bodies. OnUnloadRecords runs after Unload clears the list,
    /// OnLoadRecords after Load reads, UpdateRecordsForSave before Save writes, OnAddRecord after
    /// AddRecord appends, and OnSynchronize at the end of MergeFrom.
    /// </summary>
    protected virtual void OnUnloadRecords()
    {
    }
    protected virtual void OnLoadRecords()
    {
    }
    protected virtual void UpdateRecordsForSave()
    {
    }
    protected virtual void OnAddRecord(V2Record record)
    {
    }
    protected virtual void OnSynchronize(DataFile other)
    {
    }
}
