/*
 * Manages a farm setup data file that holds one header record and a sibling directory of field
 * subdirectories, each with its own field information file. GetRecordCount derives that directory
 * by stripping the extension from FilePath and appending "s", but only once a record exists; with
 * no records it returns an empty string. GetRecordType fills the records list of FieldFile objects
 * from that directory while the list is empty. The create, copy, find and delete methods call it
 * first so the cached list matches the disk. Save returns the header, and UpdateRecordsForSave
 * saves each cached field file.
 */
using System;

using BelviTia;

internal class FarmSetupFile : DataFile
{
    /// <summary>
    /// Cache of field files found under the farm directory. It stays empty until GetRecordType
    /// scans the disk, and CreateRecord, CopyRecord and DeleteRecord keep it in step with the disk.
    /// </summary>
    protected System.Collections.Generic.List<FieldFile> records = new System.Collections.Generic.List<FieldFile>();

    public FarmSetupFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.FarmSetup;
        ErrorLogger = null;
    }

    /// <summary>
    /// Builds a new farm in memory, marked loaded and writable, and adds a fresh header without
    /// copying it before creating the farm directory. The header must go in first, because
    /// GetRecordCount returns an empty path while the file has no records.
    /// </summary>
    public FarmSetupFile(string path, string id, string suid)
    {
        ErrorLogger = null;

        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.FarmSetup;

        FarmSetupRecord f = new FarmSetupRecord(id, suid);
        f.SetFarmSuid(StringResources.LookupString(8343));

        this.AddRecord(f, true);

        if (!System.IO.File.Exists(this.GetRecordCount()))
            System.IO.Directory.CreateDirectory(this.GetRecordCount());
    }

    /// <summary>
    /// Used only by Duplicate. It creates an empty, loaded, writable instance that then receives
    /// the copied records.
    /// </summary>
    private FarmSetupFile(string path)
    {
        ErrorLogger = null;

        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.FarmSetup;
    }

    /// <summary>
    /// Copies the records into a new instance that has the same file name inside the given
    /// directory; the overwrite flag is not read. The directory step uses the path derived from
    /// this instance, not from the copy.
    /// </summary>
    public override DataFile Duplicate(string directory, bool overwrite = true)
    {

        FarmSetupFile d = new FarmSetupFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        if (!System.IO.Directory.Exists(this.GetRecordCount()))
            System.IO.Directory.CreateDirectory(this.GetRecordCount());

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 44;
    }

    /// <summary>
    /// Repairs the header, then checks it. When the record count is not exactly one, a new header
    /// is appended whose id is the eight characters just before "/Farms" in the path. For example,
    /// ".../AB12CD34/Farms/f.v2" gives "AB12CD34", so the path must contain "/Farms" with at least
    /// eight characters before it. The first live record must have a SUID-valid name and a
    /// timestamp year inside the accepted window. An empty farm name is then replaced with a
    /// default before the base save runs.
    /// </summary>
    public override bool ValidateFile()
    {
        if (base.GetRecordCount() != 1)
            Records.Add(new FarmSetupRecord(FilePath.Substring(FilePath.IndexOf("/Farms", System.StringComparison.CurrentCultureIgnoreCase) - 8, 8), V2_SUID.GenerateSUID()));

        FarmSetupRecord f = this.Save();
        if (f == null)
            return false;

        if (V2_SUID.IsSUIDValid(f.GetName()) == false)
            return false;

        DateTime dt = f.GetTimestamp();

        if (dt.Year < 1999 || dt.Year > 2050)
            return false;

        if (f.GetFarmName() == string.Empty)
            f.SetFarmName("VOYAGER2");

        base.Save();
        return true;
    }

    /// <summary>
    /// Returns the first record not marked deleted, cast to FarmSetupRecord, or null when none
    /// exists. AddHeader soft-deletes older headers, so this is the current header.
    /// </summary>
    public FarmSetupRecord Save()
    {
        int c = base.GetRecordCount();

        if (c > 0)
        {
            for (int i = 0; i < c; i++)
            {
                V2Record r = Records[i];
                if (!r.IsDeleted())
                {
                    return (FarmSetupRecord)r;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Replaces the header. It throws CardException with the read-only code on a read-only file and
    /// loads the file if it is not yet loaded. It then marks every existing record deleted and
    /// appends the new one, which is a duplicate unless noCopy is true.
    /// </summary>
    public void AddHeader(FarmSetupRecord record, bool noCopy)
    {
        if (IsReadOnly)
            throw new CardException(4002);

        FarmSetupRecord r = record;
        if (!noCopy)
            r = (FarmSetupRecord)record.Duplicate();

        if (!IsLoaded)
            Load();

        int c = base.GetRecordCount();	// number of farm setup records

        if (c > 0)
        {
            for (int i = base.GetRecordCount() - 1; i >= 0; i--)
                Records[i].MarkDeleted();
        }

        Records.Add(r);
    }

    /// <summary>
    /// Derives the field directory from FilePath by dropping everything from the last dot and
    /// appending "s"; for example, "C:/x/Farm.v2" gives "C:/x/Farms". A path with no dot makes
    /// LastIndexOf return -1, and Substring then throws.
    /// </summary>
    public string GetRecordCount()
    {
        if (base.GetRecordCount() > 0)
            return FilePath.Substring(0, FilePath.LastIndexOf('.')) + "s";

        return "";
    }

    /// <summary>
    /// Returns the number of cached field files and scans the farm directory only while the cache
    /// is empty. Each entry found is mapped to a field information path, and an empty file is
    /// created there when none exists. The field file is kept if its ValidateFile passes; otherwise
    /// its path is logged. A missing directory returns 0 without caching, so a later call scans
    /// again.
    /// </summary>
    public int GetRecordType()
    {
        if (records.Count > 0)
            return records.Count;

        System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(this.GetRecordCount());
        if (!d.Exists)
            return 0;

        foreach (System.IO.DirectoryInfo di in FileSearch.Find(d, "*", new SearchOptions() { Casing = MatchCasing.CaseInsensitive }))
        {
            // Each match is mapped to its "Field Information.v2" sibling, or to that file inside
            // it when the name does not match. The match is
            // case-insensitive and anchored at the end of the name.
            string dip = System.Text.RegularExpressions.Regex.Replace(di.FullName, "Field.v2$", "Field Information.v2", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.IO.FileInfo dif = new System.IO.FileInfo(dip == di.FullName ? System.IO.Path.Combine(di.FullName, "Field Information.v2") : dip);
            string difn = dif.FullName;

            if (!dif.Exists)
                System.IO.File.Create(difn).Close();

            FieldFile f = new FieldFile(difn, IsReadOnly);

            if (f.ValidateFile())
                records.Add(f);
            else
                ErrorLogger.LogError(difn);
        }

        return records.Count;
    }

    /// <summary>
    /// Checks the index against the cached count, scanning first when the cache is empty. It throws
    /// CardException with the invalid-index code when the index is outside 0..count-1.
    /// </summary>
    public FieldFile GetRecord(int index)
    {
        if (index < 0 || index >= GetRecordType())
            throw new CardException(4001);

        return records[index];
    }

    /// <summary>
    /// Returns the first cached field file whose own records contain the name, or null when none
    /// does.
    /// </summary>
    public FieldFile FindRecordByName(string name)
    {
        int c = GetRecordType();
        for (int i = 0; i < c; i++)
        {
            if (records[i].FindRecordByName(name) != null)
                return records[i];
        }

        return null;
    }

    /// <summary>
    /// Creates a field under a freshly generated SUID at &lt;farm dir&gt;/&lt;id&gt;/Field
    /// Information.v2, creating the farm directory if it is missing. A non-empty file already at
    /// that path aborts with the no-create CardException. The field takes the header's id string,
    /// so a non-deleted header must exist.
    /// </summary>
    public FieldFile CreateRecord()
    {
        string ids = V2_SUID.GenerateSUID();

        // Populate the list from disk before the new entry is added to it.
        this.GetRecordType();

        string fdn = System.IO.Path.Combine(this.GetRecordCount(), ids + "/Field Information.v2");

        if (!System.IO.Directory.Exists(this.GetRecordCount()))
            System.IO.Directory.CreateDirectory(this.GetRecordCount());

        if (DataFile.HasContent(fdn))
        {
            string t = System.String.Format(BelviTia.Properties.Resources.LocalizedText, fdn);
            throw new CardException(FileOps.IDS_FILE_NOCREATE_FMT, t);
        }

        FieldFile f = new FieldFile(fdn, ids, this.Save().GetIdString());

        records.Add(f);

        return f;
    }

    /// <summary>
    /// Works like CreateRecord with an id supplied by the caller. The id must pass the SUID check
    /// and be exactly 8 characters after trimming; otherwise ArgumentException is thrown.
    /// </summary>
    public FieldFile CreateRecordWithId(string id)
    {
        if (V2_SUID.IsSUIDValid(id) == false || id.Trim().Length != 8)
            throw new System.ArgumentException("ID must be 8 characters long", "id");

        this.GetRecordType();

        string fdn = System.IO.Path.Combine(this.GetRecordCount(), id + "/Field Information.v2");

        if (!System.IO.Directory.Exists(this.GetRecordCount()))
            System.IO.Directory.CreateDirectory(this.GetRecordCount());

        if (DataFile.HasContent(fdn))
        {
            string t = System.String.Format(BelviTia.Properties.Resources.LocalizedText, fdn);
            throw new CardException(FileOps.IDS_FILE_NOCREATE_FMT, t);
        }

        FieldFile f = new FieldFile(fdn, id, this.Save().GetIdString());

        records.Add(f);

        return f;
    }

    /// <summary>
    /// Duplicates the field into the farm directory without overwriting and adds the copy to the
    /// cache.
    /// </summary>
    public FieldFile CopyRecord(FieldFile field)
    {
        this.GetRecordType();

        FieldFile f = (FieldFile)field.Duplicate(this.GetRecordCount(), false);

        records.Add(f);

        return f;
    }

    /// <summary>
    /// Deletes the first cached field whose records contain the name. It removes the directory
    /// returned by that field's GetRecordType and the field's file, then drops the field from the
    /// cache. Returning straight after Remove keeps the foreach from continuing over a changed
    /// list; with no match the method returns false.
    /// </summary>
    public bool DeleteRecord(string name)
    {
        this.GetRecordType();

        foreach (FieldFile fd in records)
        {
            FieldFile f = fd;
            if (f.FindRecordByName(name) != null)
            {
                FileOps.DeleteDirectoryTree(f.GetRecordType());

                // Manually deleting field info files since their extensions don't match the V2_RecordTypes value of the extension.
                System.IO.File.Delete(f.GetFilePath());

                records.Remove(fd);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Saves every non-null cached field file; field files never loaded into the cache are not
    /// touched.
    /// </summary>
    protected override void UpdateRecordsForSave()
    {
        int farms = records.Count;
        for (int i = 0; i < farms; i++)
        {
            if (records[i] != null)
                records[i].Save();
        }
    }
}
