/*
 * Manages a field setup file that holds one live FieldSetupRecord, plus a folder whose path
 * GetRecordType derives from the file path. That folder holds child files: reference task files,
 * prescriptions, swath setup and multi-swath group files, and single polygons, settings, process,
 * map, definition and vehicle datum files. Children are read on demand and cached in the public
 * fields and lists. Each Get method opens an existing non-empty file or, with create, builds a new
 * one. Saving goes through DataFile.Save, whose UpdateRecordsForSave override saves every cached
 * child first. MergeFrom merges field records, then OnSynchronize merges polygons and reference
 * tasks.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.IO;

internal class FieldFile : DataFile
{
    /// <summary>
    /// These single child files start null. Their Get methods fill them, or their Set methods when
    /// they are still empty. Once set, they are kept and saved by UpdateRecordsForSave.
    /// </summary>
    public PolygonsFile Polygons;
    public ObstacleCollectionNative SettingsFile;
    public ProcessFile ProcessFile;
    public SwathVehicleDatumFile MapFile;
    public VehicleDatumFile VehicleDatum;
    public ObstacleVehicleDatumFile DefinitionFile;
    /// <summary>
    /// Each child list counts as loaded once it is non-empty, so a folder holding no matching files
    /// is scanned again on every Load call.
    /// </summary>
    public List<PrescriptionSetupFile> Prescriptions = new List<PrescriptionSetupFile>();
    /// <summary>
    /// Holds both SwathSetup entries and the MultiSwathSetupRecord entries read from group files.
    /// </summary>
    public List<GuidanceNative> SwathRecords = new List<GuidanceNative>();
    public List<TaskFile> ReferenceFiles = new List<TaskFile>();
    public List<SwathSetupFile> SwathFiles = new List<SwathSetupFile>();
    public List<MultiSwathSetupFile> SwathGroupFiles = new List<MultiSwathSetupFile>();
    public FieldFile(string path, bool readOnly) : base(path, readOnly)
    {
        ErrorLogger = null;
        RecordType = V2Record.V2RecTypes.FieldSetup;
        Polygons = null;
        SettingsFile = null;
        ProcessFile = null;
    }
    /// <summary>
    /// Starts a new field in memory with one FieldSetupRecord built from the two names.
    /// GetRecordType gives a non-empty folder path here because a record was just added.
    /// File.Exists is false for a folder, and CreateDirectory does nothing if the folder already
    /// exists.
    /// </summary>
    public FieldFile(string path, string fieldName, string parentName)
    {
        ErrorLogger = null;
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.FieldSetup;
        FieldSetupRecord record = new FieldSetupRecord(fieldName, parentName);
        this.AddRecord(record, true);
        if (!File.Exists(this.GetRecordType()))
        {
            Directory.CreateDirectory(this.GetRecordType());
        }
        Polygons = null;
        SettingsFile = null;
        ProcessFile = null;
    }
    private FieldFile(string path)
    {
        ErrorLogger = null;
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.FieldSetup;
        Polygons = null;
        SettingsFile = null;
        ProcessFile = null;
    }
    /// <summary>
    /// The copy gets duplicated field records and its own folder. A deep copy also duplicates the
    /// polygons and the reference task files into that folder. Swath records are shared as the same
    /// objects, and the other cached child files stay null in the copy.
    /// </summary>
    public override DataFile Duplicate(string directory, bool deep = true)
    {
        FieldFile copy = new FieldFile(Path.Combine(directory, this.GetFileName()));
        copy.CopyRecordsFrom(this);
        if (!File.Exists(copy.GetRecordType()))
        {
            Directory.CreateDirectory(copy.GetRecordType());
        }
        if (deep)
        {
            if (Polygons != null)
            {
                copy.Polygons = (PolygonsFile)Polygons.Duplicate(copy.GetRecordType(), true);
            }
            // This calls FieldFile's GetSkippedCount, which returns the swath count and loads
            // swaths first when the list is empty.
            int swathCount = this.GetSkippedCount();
            for (int i = 0; i < swathCount; i++)
            {
                copy.SwathRecords.Add(SwathRecords[i]);
            }
            int referenceCount = this.LoadReferenceFiles();
            for (int i = 0; i < referenceCount; i++)
            {
                TaskFile item = (TaskFile)ReferenceFiles[i].Duplicate(copy.GetRecordType(), true);
                copy.ReferenceFiles.Add(item);
            }
        }
        return copy;
    }
    public override int EstimatedRecordSize()
    {
        return 22;
    }
    /// <summary>
    /// Unless exactly one record exists, deleted ones included, a FieldSetupRecord built from the
    /// path is appended: a FilePath ending FarmA/North.xyz gives North and FarmA. With two or more
    /// records, GetFieldRecord may still return an earlier one. The first live record must have a
    /// valid SUID name and a timestamp year from 1999 to 2050 inclusive. An empty field name is
    /// replaced by a resource string, and Save then writes the file, so passing validation also
    /// writes to disk.
    /// </summary>
    public override bool ValidateFile()
    {
        FieldSetupRecord record;
        if (this.GetRecordCount() != 1)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(FilePath);
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(directoryInfo.Name);
            string fileNameWithoutExtension2 = Path.GetFileNameWithoutExtension(directoryInfo.Parent.Name);
            record = new FieldSetupRecord(fileNameWithoutExtension, fileNameWithoutExtension2);
            Records.Add(record);
        }
        record = this.GetFieldRecord();
        if (record == null)
        {
            return false;
        }
        if (!BelviTia.V2_SUID.IsSUIDValid(record.GetName()))
        {
            return false;
        }
        DateTime dateTime = record.GetTimestamp();
        if (dateTime.Year < 1999 || dateTime.Year > 2050)
        {
            return false;
        }
        if (record.GetFieldName() == string.Empty)
        {
            record.SetFieldName(StringResources.LookupString(8254));
        }
        Save();
        return true;
    }

    /// <summary>
    /// Only reference files whose header id is missing here are duplicated into this field's
    /// folder. Unlike OnSynchronize, files that match are not merged.
    /// </summary>
    public void MergeReferencesFrom(FieldFile other)
    {
        int count = other.LoadReferenceFiles();
        for (int i = 0; i < count; i++)
        {
            TaskFile item = other.GetReferenceFile(i);
            if (FindReferenceFile(item.GetFileHeader().GetIdString()) == null)
            {
                TaskFile copy = (TaskFile)item.Duplicate(GetRecordType(), true);
                ReferenceFiles.Add(copy);
            }
        }
    }

    /// <summary>
    /// Returns the first record not marked deleted, which after AddFieldRecord is the newest one.
    /// Returns null when no record is live.
    /// </summary>
    public FieldSetupRecord GetFieldRecord()
    {
        int count = GetRecordCount();
        if (count > 0)
        {
            for (int num = 0; num < count; num++)
            {
                V2Record record = Records[num];
                if (!record.IsDeleted())
                {
                    return (FieldSetupRecord)record;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Every existing record is marked deleted before the new one is appended, which keeps exactly
    /// one live field record. The deleted records remain in the list and Save writes them.
    /// </summary>
    public void AddFieldRecord(FieldSetupRecord record, bool own)
    {
        if (IsReadOnly)
        {
            throw new CardException(4002u);
        }
        FieldSetupRecord item = record;
        if (!own)
        {
            item = (FieldSetupRecord)record.Duplicate();
        }
        if (!IsLoaded)
        {
            this.Load();
        }
        uint num = (uint)(Records.Count);
        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                Records[i].MarkDeleted();
            }
        }
        Records.Add(item);
    }
    /// <summary>
    /// Hides the base getter and returns the folder for this field's child files: FilePath cut at
    /// its last '.' with a resource string appended, so a path ending North.x becomes one ending
    /// North plus that string. FilePath must contain a '.': otherwise LastIndexOf returns -1 and
    /// Substring throws. With no records this returns an empty string, and the Path.Combine calls
    /// that use it then build paths relative to the working directory.
    /// </summary>
    public new string GetRecordType()
    {
        if (this.GetRecordCount() > 0)
        {
            return GetFilePath().Substring(0, GetFilePath().LastIndexOf('.')) + StringResources.LookupString(8246);
        }
        return "";
    }
    /// <summary>
    /// Each FileInfo that FileSearch.c yields is kept only when it is non-empty and its last '.' is
    /// at index 8, meaning exactly eight characters come before the final dot: A1B2C3D4.x passes
    /// and ABC.x does not. Each TaskFile shares this field's read-only flag and logger. Files that
    /// fail ValidateFile are logged by full path and left out.
    /// </summary>
    public int LoadReferenceFiles()
    {
        if (ReferenceFiles.Count > 0)
        {
            return ReferenceFiles.Count;
        }
        string text = GetRecordType();
        string text2 = StringResources.LookupString(8393);
        DirectoryInfo directoryInfo = new DirectoryInfo(text);
        if (!directoryInfo.Exists)
        {
            return 0;
        }
        foreach (FileInfo item in FileSearch.c(directoryInfo, text2, new SearchOptions
        {
            c = BelviTia.MatchCasing.CaseInsensitive
        }))
        {
            if (item.Name.LastIndexOf('.') == 8 && item.Length != 0)
            {
                TaskFile taskFile = new TaskFile(item.FullName, IsReadOnly);
                taskFile.SetErrorLogger(ErrorLogger);
                if (taskFile.ValidateFile())
                {
                    ReferenceFiles.Add(taskFile);
                }
                else
                {
                    this.ErrorLogger?.LogError(item.FullName);
                }
            }
        }
        return ReferenceFiles.Count;
    }
    /// <summary>
    /// Does not load. Call LoadReferenceFiles first, or an empty cache returns null.
    /// </summary>
    public TaskFile GetReferenceFile(int index)
    {
        if (index < 0 || index >= ReferenceFiles.Count)
        {
            return null;
        }
        return ReferenceFiles[index];
    }
    /// <summary>
    /// Loads reference files if needed and matches on the header id string, skipping files that
    /// have no header.
    /// </summary>
    public TaskFile FindReferenceFile(string id)
    {
        TaskFile taskFile = null;
        int num = this.LoadReferenceFiles();
        for (int i = 0; i < num; i++)
        {
            taskFile = ReferenceFiles[i];
            FileHeader header = taskFile.GetFileHeader();
            if (header != null && header.GetIdString() == id)
            {
                return taskFile;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns null and leaves the caller's file out when a file with the same header id already
    /// exists. Otherwise the stored entry is a duplicate placed in this field's folder.
    /// </summary>
    public TaskFile AddReferenceFile(TaskFile file)
    {
        TaskFile result = null;
        string id = file.GetFileHeader().GetIdString();
        if (this.FindReferenceFile(id) == null)
        {
            result = (TaskFile)file.Duplicate(this.GetRecordType(), true);
            ReferenceFiles.Add(result);
        }
        return result;
    }
    /// <summary>
    /// Hides the base method and returns the swath record count instead of the skipped-record
    /// count. Called through a DataFile reference, it returns the base count.
    /// </summary>
    public new int GetSkippedCount()
    {
        if (SwathRecords.Count > 0)
        {
            return SwathRecords.Count;
        }
        LoadSwathRecords();
        return SwathRecords.Count;
    }
    /// <summary>
    /// Like GetReferenceFile, this reads only the cached list.
    /// </summary>
    public GuidanceNative GetSwathRecord(int index)
    {
        if (index < 0 || index >= SwathRecords.Count)
        {
            return null;
        }
        return SwathRecords[index];
    }
    /// <summary>
    /// Hides the base setter. It looks up the first swath whose id string equals id, loading swaths
    /// if needed, and returns null when none matches. A DataFile reference reaches the base setter
    /// instead.
    /// </summary>
    public new GuidanceNative SetFilePath(string id)
    {
        GuidanceNative result = null;
        int num = this.GetSkippedCount();
        for (int i = 0; i < num; i++)
        {
            GuidanceNative swath = SwathRecords[i];
            if (swath.GetIdString() == id)
            {
                result = swath;
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Needs a live field record, whose id string becomes the new swath's name. When swath files
    /// were already read from disk, a SwathSetupFile is created for the swath in the field folder
    /// so UpdateRecordsForSave saves it. Otherwise WriteSwathFiles writes the swath later.
    /// RecordOwnership.OwnRecord is a shared static flag passed as the third constructor argument.
    /// </summary>
    public GuidanceNative CreateSwathSetup(string name)
    {
        SwathSetup item = new SwathSetup(name, this.GetFieldRecord().GetIdString());
        SwathRecords.Add(item);
        if (SwathFiles.Count > 0 || SwathGroupFiles.Count > 0)
        {
            SwathFiles.Add(new SwathSetupFile(Path.Combine(this.GetRecordType(), item.GetIdString() + StringResources.LookupString(8345)), item, RecordOwnership.OwnRecord));
        }
        return item;
    }
    /// <summary>
    /// Sets the given swath's name to the field record's id string and stores that same object, so
    /// later changes made by the caller show in this field.
    /// </summary>
    public GuidanceNative AddSwathRecord(GuidanceNative swath)
    {
        GuidanceNative duplicate = (GuidanceNative)swath.Duplicate();
        swath.SetName(this.GetFieldRecord().GetIdString());
        SwathRecords.Add(swath);
        return swath;
    }
    /// <summary>
    /// Uses the same caching and folder scan as LoadReferenceFiles, but accepts any non-empty file
    /// whatever the length of its name.
    /// </summary>
    public int LoadPrescriptions()
    {
        if (Prescriptions.Count > 0)
        {
            return Prescriptions.Count;
        }
        string text = this.GetRecordType();
        string text2 = StringResources.LookupString(8387);
        DirectoryInfo directoryInfo = new DirectoryInfo(text);
        if (!directoryInfo.Exists)
        {
            return 0;
        }
        foreach (FileInfo item in FileSearch.c(directoryInfo, text2, new SearchOptions
        {
            c = BelviTia.MatchCasing.CaseInsensitive
        }))
        {
            if (item.Length != 0)
            {
                PrescriptionSetupFile prescription = new PrescriptionSetupFile(item.FullName, IsReadOnly);
                prescription.SetErrorLogger(ErrorLogger);
                if (prescription.ValidateFile())
                {
                    Prescriptions.Add(prescription);
                }
                else
                {
                    this.ErrorLogger?.LogError(item.FullName);
                }
            }
        }
        return Prescriptions.Count;
    }
    public PrescriptionSetupFile GetPrescription(int index)
    {
        if (index < 0 || index >= Prescriptions.Count)
        {
            return null;
        }
        return Prescriptions[index];
    }
    public PrescriptionSetupFile FindPrescription(string name)
    {
        return null;
    }
    /// <summary>
    /// The file goes in the field folder under name plus a resource string. If a non-empty file is
    /// already there, this throws CardException with that path in the message. Otherwise the new
    /// file, tied to the field record's id string, is cached and later written by
    /// UpdateRecordsForSave.
    /// </summary>
    public PrescriptionSetupFile AddPrescription(PrescriptionSetupRecord.V2_PrescriptionTypes type, string name)
    {
        string text = Path.Combine(this.GetRecordType(), name + StringResources.LookupString(8389));
        PrescriptionSetupFile prescription;
        if (DataFile.HasContent(text))
        {
            string message = StringResources.LookupString(8408) + text;
            throw new CardException(4000u, message);
        }
        prescription = new PrescriptionSetupFile(text, name, this.GetFieldRecord().GetIdString(), type);
        Prescriptions.Add(prescription);
        return prescription;
    }
    /// <summary>
    /// Stores a duplicate placed in this field's folder. No check is made for a prescription that
    /// is already present.
    /// </summary>
    public PrescriptionSetupFile ImportPrescription(PrescriptionSetupFile source)
    {
        PrescriptionSetupFile prescription = (PrescriptionSetupFile)source.Duplicate(this.GetRecordType(), true);
        Prescriptions.Add(prescription);
        return prescription;
    }
    /// <summary>
    /// Returns the cached file when one is set. Otherwise, when field records exist, the path is
    /// the field folder plus the field id string and a resource string. A non-empty file there is
    /// opened lazily with this field's read-only flag, and with create a new in-memory file is
    /// built. In every other case null comes back and nothing is cached. The getters below follow
    /// the same steps with their own suffixes.
    /// </summary>
    public ProcessFile GetProcessFile(bool create = false)
    {
        if (ProcessFile != null)
        {
            return ProcessFile;
        }
        if (this.GetRecordCount() > 0)
        {
            string text = Path.Combine(this.GetRecordType(), this.GetFieldRecord().GetIdString() + StringResources.LookupString(8418));
            if (DataFile.HasContent(text))
            {
                ProcessFile = new ProcessFile(text, IsReadOnly);
                return ProcessFile;
            }
            if (create)
            {
                string id = this.GetFieldRecord().GetIdString();
                ProcessFile = new ProcessFile(text, id, id);
                return ProcessFile;
            }
        }
        return null;
    }
    /// <summary>
    /// Stores the caller's object as it is, without duplicating it or moving it into the field
    /// folder. Returns null when a process file is already cached.
    /// </summary>
    public ProcessFile SetProcessFile(ProcessFile file)
    {
        ProcessFile result = null;
        if (ProcessFile == null)
        {
            ProcessFile = file;
            result = ProcessFile;
        }
        return result;
    }
    public PolygonsFile GetPolygonsFile(bool create = false)
    {
        if (Polygons != null)
        {
            return Polygons;
        }
        if (this.GetRecordCount() > 0)
        {
            string text = Path.Combine(this.GetRecordType(), this.GetFieldRecord().GetIdString() + StringResources.LookupString(8421));
            if (DataFile.HasContent(text))
            {
                Polygons = new PolygonsFile(text, IsReadOnly);
                return Polygons;
            }
            if (create)
            {
                Polygons = new PolygonsFile(text, this.GetFieldRecord().GetIdString());
                return Polygons;
            }
        }
        return null;
    }
    /// <summary>
    /// Unlike SetProcessFile, this stores a duplicate placed in the field folder. Returns null when
    /// polygons are already cached.
    /// </summary>
    public PolygonsFile SetPolygonsFile(PolygonsFile file)
    {
        PolygonsFile result = null;
        if (Polygons == null)
        {
            Polygons = (PolygonsFile)file.Duplicate(this.GetRecordType(), true);
            result = Polygons;
        }
        return result;
    }
    public ObstacleCollectionNative GetSettingsFile(bool create = false)
    {
        if (SettingsFile != null)
        {
            return SettingsFile;
        }
        if (this.GetRecordCount() > 0)
        {
            string text = Path.Combine(this.GetRecordType(), this.GetFieldRecord().GetIdString() + StringResources.LookupString(8440));
            if (DataFile.HasContent(text))
            {
                SettingsFile = new ObstacleCollectionNative(text, IsReadOnly);
                return SettingsFile;
            }
            if (create)
            {
                SettingsFile = new ObstacleCollectionNative(text, this.GetFieldRecord().GetIdString());
                return SettingsFile;
            }
        }
        return null;
    }
    /// <summary>
    /// Stores a duplicate placed in the field folder and passes the field record's id string to its
    /// c method. Returns null when a settings file is already cached.
    /// </summary>
    public ObstacleCollectionNative SetSettingsFile(ObstacleCollectionNative file)
    {
        ObstacleCollectionNative result = null;
        if (SettingsFile == null)
        {
            SettingsFile = (ObstacleCollectionNative)file.Duplicate(this.GetRecordType(), true);
            SettingsFile.c(this.GetFieldRecord().GetIdString());
            result = SettingsFile;
        }
        return result;
    }
    public SwathVehicleDatumFile GetMapFile(bool create = false)
    {
        if (MapFile != null)
        {
            return MapFile;
        }
        if (this.GetRecordCount() > 0)
        {
            string text = Path.Combine(this.GetRecordType(), this.GetFieldRecord().GetIdString() + StringResources.LookupString(8435));
            if (DataFile.HasContent(text))
            {
                MapFile = new SwathVehicleDatumFile(text, IsReadOnly);
                return MapFile;
            }
            if (create)
            {
                MapFile = new SwathVehicleDatumFile(text, this.GetFieldRecord().GetIdString());
                return MapFile;
            }
        }
        return null;
    }
    public ObstacleVehicleDatumFile GetDefinitionFile(bool create = false)
    {
        if (DefinitionFile != null)
        {
            return DefinitionFile;
        }
        if (this.GetRecordCount() > 0)
        {
            string text = Path.Combine(this.GetRecordType(), this.GetFieldRecord().GetIdString() + StringResources.LookupString(8438));
            if (DataFile.HasContent(text))
            {
                DefinitionFile = new ObstacleVehicleDatumFile(text, IsReadOnly);
                return DefinitionFile;
            }
            if (create)
            {
                DefinitionFile = new ObstacleVehicleDatumFile(text, this.GetFieldRecord().GetIdString());
                return DefinitionFile;
            }
        }
        return null;
    }
    public VehicleDatumFile GetVehicleDatumFile(bool create = false)
    {
        if (VehicleDatum != null)
        {
            return VehicleDatum;
        }
        if (this.GetRecordCount() > 0)
        {
            string text = Path.Combine(this.GetRecordType(), this.GetFieldRecord().GetIdString() + StringResources.LookupString(8329));
            if (DataFile.HasContent(text))
            {
                VehicleDatum = new VehicleDatumFile(text, IsReadOnly);
                return VehicleDatum;
            }
            if (create)
            {
                // VehicleDatumFile's name constructor calls its own Save, which appends a record,
                // so a newly created file starts with one BoundaryVehicleDatumRecord.
                VehicleDatum = new VehicleDatumFile(text, this.GetFieldRecord().GetIdString());
                return VehicleDatum;
            }
        }
        return null;
    }
    /// <summary>
    /// other is cast to FieldFile. Polygons are merged record by record into the local file, or
    /// duplicated into this folder when no local file exists. Reference task files that match by
    /// header id are merged, and the rest are duplicated in.
    /// </summary>
    protected override void OnSynchronize(DataFile other)
    {
        FieldFile source = (FieldFile)other;
        PolygonsFile sourcePolygons = source.GetPolygonsFile();
        if (sourcePolygons != null)
        {
            // Without create, this opens an existing non-empty local polygons file if one is on
            // disk.
            PolygonsFile polygons = this.GetPolygonsFile();
            if (polygons != null)
            {
                polygons.MergeFrom(sourcePolygons);
            }
            else
            {
                Polygons = (PolygonsFile)sourcePolygons.Duplicate(this.GetRecordType(), true);
            }
        }
        int count = source.LoadReferenceFiles();
        for (int i = 0; i < count; i++)
        {
            TaskFile sourceTask = source.GetReferenceFile(i);
            if (sourceTask != null)
            {
                TaskFile task = this.FindReferenceFile(sourceTask.GetFileHeader().GetIdString());
                if (task != null)
                {
                    task.MergeFrom(sourceTask);
                }
                else
                {
                    task = (TaskFile)sourceTask.Duplicate(this.GetRecordType(), true);
                    ReferenceFiles.Add(task);
                }
            }
        }
    }
    /// <summary>
    /// Runs inside Save before this file's records are written. It makes sure the field folder
    /// exists, then saves each cached child. The casts to DataFile make these calls reach
    /// DataFile.Save rather than a Save that a subclass hides, as VehicleDatumFile does. Swath
    /// records held in memory, with no swath or group files read from disk, are written out by
    /// WriteSwathFiles.
    /// </summary>
    protected override void UpdateRecordsForSave()
    {
        string text = this.GetRecordType();
        if (!File.Exists(text))
        {
            Directory.CreateDirectory(text);
        }
        int num = ReferenceFiles.Count;
        for (int i = 0; i < num; i++)
        {
            if (ReferenceFiles[i] != null)
            {
                ReferenceFiles[i].Save();
            }
        }
        if (Polygons != null)
        {
            Polygons.Save();
        }

        if (SettingsFile != null)
        {
            SettingsFile.Save();
        }
        if (ProcessFile != null)
        {
            ((DataFile)ProcessFile).Save();
        }
        if (MapFile != null)
        {
            ((DataFile)MapFile).Save();
        }
        if (VehicleDatum != null)
        {
            ((DataFile)VehicleDatum).Save();
        }
        if (DefinitionFile != null)
        {
            ((DataFile)DefinitionFile).Save();
        }
        int num2 = Prescriptions.Count;
        for (int j = 0; j < num2; j++)
        {
            if (Prescriptions[j] != null)
            {
                ((DataFile)Prescriptions[j]).Save();
            }
        }
        int num3 = SwathFiles.Count;
        for (int k = 0; k < num3; k++)
        {
            if (SwathFiles[k] != null)
            {
                ((DataFile)SwathFiles[k]).Save();
            }
        }
        int num4 = SwathGroupFiles.Count;
        for (int l = 0; l < num4; l++)
        {
            if (SwathGroupFiles[l] != null)
            {
                SwathGroupFiles[l].Save();
            }
        }
        if (this.GetSkippedCount() > 0 && num3 == 0 && num4 == 0)
        {
            WriteSwathFiles();
        }
    }
    /// <summary>
    /// Reads each non-empty file that FileSearch.c yields for the field folder as a SwathSetupFile.
    /// The file is kept in SwathFiles even when it fails validation, but only valid files add a
    /// swath. A MultiSwathPlus swath pulls in its companion group file, whose path is the swath
    /// file's path up to the last '.' plus a resource string. Each swath in that group file is
    /// filled from the parent setup with LoadFromSetup before it is added. Group files are kept
    /// whether they are valid or not.
    /// </summary>
    protected void LoadSwathRecords()
    {
        string text = GetRecordType();
        string text2 = StringResources.LookupString(8332);
        DirectoryInfo directoryInfo = new DirectoryInfo(text);
        if (!directoryInfo.Exists)
        {
            return;
        }
        foreach (FileInfo item in FileSearch.c(directoryInfo, text2, new SearchOptions
        {
            c = BelviTia.MatchCasing.CaseInsensitive
        }))
        {
            if (item.Length != 0)
            {
                string fullName = item.FullName;
                SwathSetupFile swathFile = new SwathSetupFile(fullName, IsReadOnly);
                swathFile.SetErrorLogger(ErrorLogger);
                if (swathFile.ValidateFile())
                {
                    // SwathSetupFile's Save returns a SwathSetup, as this assignment shows, so
                    // this call is not DataFile.Save, which returns nothing.
                    SwathSetup setup = swathFile.Save();
                    SwathRecords.Add(setup);
                    if (setup.SwathType() == GuidanceNative.V2_SwathType.MultiSwathPlus)
                    {
                        string text3 = fullName.Substring(0, fullName.LastIndexOf('.'));
                        text3 += StringResources.LookupString(8326);
                        if (DataFile.HasContent(text3))
                        {
                            MultiSwathSetupFile groupFile = new MultiSwathSetupFile(text3, IsReadOnly);
                            groupFile.SetErrorLogger(ErrorLogger);
                            if (groupFile.ValidateFile())
                            {
                                int num = groupFile.CountSwaths();
                                for (int i = 0; i < num; i++)
                                {
                                    MultiSwathSetupRecord swath = groupFile.GetSwath(i);
                                    swath.LoadFromSetup(setup);
                                    SwathRecords.Add(swath);
                                }
                            }
                            else
                            {
                                this.ErrorLogger?.LogError(text3);
                            }
                            SwathGroupFiles.Add(groupFile);
                        }
                    }
                }
                else
                {
                    this.ErrorLogger?.LogError(fullName);
                }
                SwathFiles.Add(swathFile);
            }
        }
        // A field-level group file named after the field record's id string is read as well, and
        // its swaths are added without LoadFromSetup. This step needs a live field record.
        string text4 = Path.Combine(this.GetRecordType(), this.GetFieldRecord().GetIdString() + StringResources.LookupString(8326));
        if (DataFile.HasContent(text4))
        {
            MultiSwathSetupFile groupFile2 = new MultiSwathSetupFile(text4, IsReadOnly);
            groupFile2.SetErrorLogger(ErrorLogger);
            if (groupFile2.ValidateFile())
            {
                int num2 = groupFile2.CountSwaths();
                for (int j = 0; j < num2; j++)
                {
                    SwathRecords.Add(groupFile2.GetSwath(j));
                }
            }
            else
            {
                this.ErrorLogger?.LogError(text4);
            }
            SwathGroupFiles.Add(groupFile2);
        }
    }
    /// <summary>
    /// Each swath that is not MultiSwathPlus gets its own SwathSetupFile in the field folder.
    /// MultiSwathPlus swaths are then written group by group. The first entry with a valid SUID id
    /// opens a SwathSetupFile and a MultiSwathSetupFile named after it, and later entries become
    /// records in that group file under the opener's id.
    /// </summary>
    protected void WriteSwathFiles()
    {
        int num = SwathRecords.Count;
        for (int i = 0; i < num; i++)
        {
            GuidanceNative swath = SwathRecords[i];
            // The cast below requires these non-MultiSwathPlus entries to be SwathSetup objects.
            if (swath != null && swath.SwathType() != GuidanceNative.V2_SwathType.MultiSwathPlus)
            {
                SwathSetupFile swathFile = new SwathSetupFile(Path.Combine(this.GetRecordType(), swath.GetIdString() + StringResources.LookupString(8345)), (SwathSetup)swath, RecordOwnership.OwnRecord);
                ((DataFile)swathFile).Save();
            }
        }
        List<List<GuidanceNative>> list = new List<List<GuidanceNative>>();
        CollectMultiSwathGroups(list);
        int count = list.Count;
        for (int j = 0; j < count; j++)
        {
            List<GuidanceNative> group = list[j];
            int k = 0;
            int count2 = group.Count;
            SwathSetupFile swathFile2 = null;
            MultiSwathSetupFile groupFile = null;
            string text = string.Empty;
            for (int l = 0; l < count2; l++)
            {
                GuidanceNative swath2 = group[l];
                if (swathFile2 == null)
                {
                    string id = swath2.GetIdString();
                    // An entry met while no file pair is open is dropped if its id is not a valid
                    // SUID.
                    if (V2_SUID.IsSUIDValid(id))
                    {
                        string fileName = Path.Combine(this.GetRecordType(), id + StringResources.LookupString(8345));
                        string fileName2 = Path.Combine(this.GetRecordType(), id + StringResources.LookupString(8348));
                        if (swath2.GetRecType() == V2Record.V2RecTypes.AutoGuidanceSwathSetup)
                        {
                            swathFile2 = new SwathSetupFile(fileName, (SwathSetup)swath2, false);
                        }
                        else
                        {
                            SwathSetup setup = new SwathSetup((MultiSwathSetupRecord)swath2);
                            swathFile2 = new SwathSetupFile(fileName, setup, false);
                        }
                        groupFile = new MultiSwathSetupFile(fileName2);
                        k = 0;
                        text = swath2.GetIdString();
                    }
                }
                else
                {
                    bool flag;
                    MultiSwathSetupRecord record;
                    // An AutoGuidanceSwathSetup entry is wrapped in a new record that the group
                    // file owns. An existing MultiSwathSetupRecord is renamed in place, which
                    // changes the object in SwathRecords, and AddRecord then stores a duplicate of
                    // it.
                    if (swath2.GetRecType() == V2Record.V2RecTypes.AutoGuidanceSwathSetup)
                    {
                        record = new MultiSwathSetupRecord((SwathSetup)swath2);
                        flag = true;
                    }
                    else
                    {
                        record = (MultiSwathSetupRecord)swath2;
                        flag = false;
                    }
                    record.SetName(text);
                    groupFile.AddRecord(record, flag);
                    // Once the running size passes 1,500,000, both files are saved and cleared, so
                    // the next entry with a valid id opens a fresh pair. For example, if the total
                    // crosses the limit at the fourth entry, the fifth starts a new pair under its
                    // own id.
                    k += record.GetRecordSize();
                    if (k > 1500000)
                    {
                        ((DataFile)swathFile2).Save();
                        swathFile2 = null;
                        groupFile.Save();
                        groupFile = null;
                    }
                }
            }
            // Saves the pair still open when the group ends below the limit.
            if (swathFile2 != null)
            {
                ((DataFile)swathFile2).Save();
            }
            if (groupFile != null)
            {
                groupFile.Save();
            }
        }
    }
    /// <summary>
    /// Groups MultiSwathPlus swaths by SwathGroup, comparing each swath with a group's first
    /// member. Groups appear in order of first occurrence and keep swath order: group values 3, 5,
    /// 3 give [[s0, s2], [s1]].
    /// </summary>
    protected void CollectMultiSwathGroups(List<List<GuidanceNative>> groups)
    {
        int num = SwathRecords.Count;
        for (int j = 0; j < num; j++)
        {
            GuidanceNative swath = SwathRecords[j];
            if (swath != null && swath.SwathType() == GuidanceNative.V2_SwathType.MultiSwathPlus)
            {
                bool flag = false;
                for (int i = 0; i < groups.Count; i++)
                {
                    if (groups[i][0].SwathGroup() == swath.SwathGroup())
                    {
                        groups[i].Add(swath);
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    List<GuidanceNative> list = new List<GuidanceNative>();
                    list.Add(swath);
                    groups.Add(list);
                }
            }
        }
    }
}
