/*
 * Represents a task as a setup file, which is valid only with exactly one record, plus twenty-four
 * sibling log files. Each sibling's path is the setup path without its extension plus a suffix
 * taken from the string table. Each sibling is opened lazily by its getter and cached in a field,
 * and some types are dropped again when their own ValidateFile fails. The applied log needs the
 * field map and rate product logs and has rates applied when it opens, and the extended trip log
 * needs the trip point summary. Duplicate and OnSynchronize walk the same sibling list, copying or
 * merging each one the source can open; UpdateRecordsForSave saves whichever siblings are
 * currently held, and GetTaskType infers the task kind from which siblings are present.
 */
using BelviTia;
using System;
using System.IO;

class TaskFile : DataFile {
    /// <summary>
    /// These are the values GetTaskType returns. V2_TTUnknown (0) also marks taskType as not yet
    /// determined, which is why GetTaskType re-runs detection while the field still holds it.
    /// </summary>
    public enum TaskType {
        V2_TTUnknown = 0,
        V2_TTHarvest = 1,
        V2_TTAppRate = 2,
        V2_TTCotton = 3,
        V2_TTScouting = 4,
        V2_TTSiteV = 5,
        V2_TTForage = 6,
        V2_TTSugarCane = 7,
    }
    /// <summary>
    /// This caches GetTaskType's result; Duplicate copies it into the new task after the siblings
    /// are in place.
    /// </summary>
    protected TaskFile.TaskType taskType;
    /// <summary>
    /// Each field from here on caches one sibling log. Null means the log is not opened yet, its
    /// path failed HasContent, or it was rejected by its own ValidateFile, and in each of these
    /// cases the matching getter tries again.
    /// </summary>
    protected GpsLogFile tripLog;
    protected SiteVFile yieldLog;
    protected TripSample tripSample;
    protected HarvestLoadLogFile gpsLog;
    protected HarvestLoadSummaryFile configLog;
    protected AppRateProductFile applicationRateLog;
    protected AppliedLog appliedLog;
    protected FieldMapLog fieldMapLog;
    protected CottonHarvestLog cottonHarvestLog;
    protected CottonLoadLog cottonLoadLog;
    protected MarkerLog markerLog;
    protected FieldNotesFile scoutingLog;
    protected ExtendedSummaryFile tripPointLog;
    protected ExtendedTripLog extendedTripLog;
    protected IdleEventLog idleEventLog;
    protected TransportLog transportLog;
    protected MaintenanceLog maintenanceLog;
    protected RefillEventFile mapLog;
    protected ForageLoadLog forageLoadLog;
    protected ForageHarvestLog forageHarvestLog;
    protected CaneSummaryFile sugarCaneHarvestLog;
    protected CaneHarvestLog caneHarvestLog;
    protected TransportSetupLog transportSetupLog;
    protected NirConstituentLog nirConstituentLog;

    /// <summary>
    /// Opens the setup file through the base constructor and starts with no siblings held and an
    /// undetermined task type; each sibling opens on first use of its getter.
    /// </summary>
    public TaskFile(string path, bool readOnly) : base(path, readOnly) {
        ErrorLogger = null;
        RecordType = V2Record.V2RecTypes.TaskSetup;
        taskType = TaskType.V2_TTUnknown;
        tripLog             = null;
        yieldLog            = null;
        tripSample          = null;
        gpsLog              = null;
        configLog           = null;
        applicationRateLog  = null;
        appliedLog          = null;
        fieldMapLog         = null;
        markerLog           = null;
        cottonHarvestLog    = null;
        cottonLoadLog       = null;
        scoutingLog         = null;
        tripPointLog        = null;
        extendedTripLog     = null;
        idleEventLog        = null;
        transportLog        = null;
        maintenanceLog      = null;
        mapLog              = null;
        forageLoadLog       = null;
        forageHarvestLog    = null;
        sugarCaneHarvestLog = null;
        caneHarvestLog      = null;
        transportSetupLog   = null;
        nirConstituentLog   = null;
    }
    /// <summary>
    /// This is the target Duplicate creates: an empty, writable, loaded instance whose records come
    /// from CopyRecordsFrom and whose sibling fields Duplicate fills itself.
    /// </summary>
    private TaskFile(string path) {
        ErrorLogger = null;
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.TaskSetup;
        taskType = TaskType.V2_TTUnknown;
        tripLog             = null;
        yieldLog            = null;
        tripSample          = null;
        gpsLog              = null;
        configLog           = null;
        applicationRateLog  = null;
        appliedLog          = null;
        fieldMapLog         = null;
        markerLog           = null;
        cottonHarvestLog    = null;
        cottonLoadLog       = null;
        scoutingLog         = null;
        tripPointLog        = null;
        extendedTripLog     = null;
        idleEventLog        = null;
        transportLog        = null;
        maintenanceLog      = null;
        mapLog              = null;
        forageLoadLog       = null;
        forageHarvestLog    = null;
        sugarCaneHarvestLog = null;
        caneHarvestLog      = null;
        transportSetupLog   = null;
        nirConstituentLog   = null;
    }
    /// <summary>
    /// Copies the setup records, plus each sibling this task can open, into a new task under path
    /// with the same file name. Siblings are reached through their getters, so any not yet open are
    /// opened on this instance as a side effect, and that opening includes validation, rate
    /// application and trip-point application where those apply.
    /// </summary>
    public override DataFile Duplicate(string path, bool reload = true) {
        TaskFile task = new TaskFile(Path.Combine(path, base.GetFileName()));
        task.CopyRecordsFrom(this);
        // Both tasks need a live FileHeader here, because GetFileHeader returns null without one
        // and this call would then throw NullReferenceException.
        task.GetFileHeader().ForceSynchronizationFrom();
        this.GetFileHeader().ForceSynchronizationFrom();

        GpsLogFile trip_log = GetTripLog();
        if (trip_log != null) {
            // task.GetRecordCount() is the directory of the copy's FilePath, so every sibling copy
            // lands beside the new setup file.
            task.tripLog = (GpsLogFile)trip_log.Duplicate(task.GetRecordCount(), true);
        }

        // GetFilePath returns the HarvestLoadLogFile sibling, not a path; in the same way,
        // GetSkippedCount, GetDirectory, GetFileName, Load and Unload below return sibling logs.
        HarvestLoadLogFile gps_log = GetFilePath();
        if (gps_log != null) {
            task.gpsLog = (HarvestLoadLogFile)gps_log.Duplicate(task.GetRecordCount(), true);
        }

        // A source config log that fails validation comes back as null, so it is not copied.
        HarvestLoadSummaryFile config_log = GetSkippedCount();
        if (config_log != null) {
            task.configLog = (HarvestLoadSummaryFile)config_log.Duplicate(task.GetRecordCount(), true);
        }

        SiteVFile yield_log = GetYieldLog();
        if (yield_log != null) {
            task.yieldLog = (SiteVFile)yield_log.Duplicate(task.GetRecordCount(), true);
        }

        TripSample tripsample = GetTripSample();
        if (tripsample != null) {
            task.tripSample = (TripSample)tripsample.Duplicate(task.GetRecordCount(), true);
        }

        AppRateProductFile ratelog = GetApplicationRateLog();
        if (ratelog != null) {
            task.applicationRateLog = (AppRateProductFile)ratelog.Duplicate(task.GetRecordCount(), true);
        }

        FieldMapLog fieldmaplog = GetDirectory();
        if (fieldmaplog != null) {
            task.fieldMapLog = (FieldMapLog)fieldmaplog.Duplicate(task.GetRecordCount(), true);
        }

        // GetFileName gives null unless both the field map and rate product logs open with
        // non-null tables, so the applied log is copied only in that case.
        AppliedLog appliedlog = GetFileName();
        if (appliedlog != null) {
            task.appliedLog = (AppliedLog)appliedlog.Duplicate(task.GetRecordCount(), true);
        }

        CottonHarvestLog cottonharvest = GetCottonHarvestLog();
        if (cottonharvest != null) {
            task.cottonHarvestLog = (CottonHarvestLog)cottonharvest.Duplicate(task.GetRecordCount(), true);
        }

        CottonLoadLog cottonload = GetCottonLoadLog();
        if (cottonload != null) {
            task.cottonLoadLog = (CottonLoadLog)cottonload.Duplicate(task.GetRecordCount(), true);
        }

        MarkerLog markerlog = GetMarkerLog();
        if (markerlog != null) {
            task.markerLog = (MarkerLog)markerlog.Duplicate(task.GetRecordCount(), true);
        }

        FieldNotesFile scoutinglog = GetScoutingLog();
        if (scoutinglog != null) {
            task.scoutingLog = (FieldNotesFile)scoutinglog.Duplicate(task.GetRecordCount(), true);
        }

        // Load returns the ExtendedSummaryFile sibling and leaves this setup file alone.
        ExtendedSummaryFile trippointlog = Load();
        if (trippointlog != null) {
            task.tripPointLog = (ExtendedSummaryFile)trippointlog.Duplicate(task.GetRecordCount(), true);
        }

        // Unload gives the extended trip log only when Load finds the trip point summary for this
        // task.
        ExtendedTripLog exttriplog = Unload();
        if (exttriplog != null) {
            task.extendedTripLog = (ExtendedTripLog)exttriplog.Duplicate(task.GetRecordCount(), true);
        }

        IdleEventLog idleeventlog = GetIdleEventLog();
        if (idleeventlog != null) {
            task.idleEventLog = (IdleEventLog)idleeventlog.Duplicate(task.GetRecordCount(), true);
        }

        TransportLog translog = GetTransportLog();
        if (translog != null) {
            task.transportLog = (TransportLog)translog.Duplicate(task.GetRecordCount(), true);
        }

        MaintenanceLog maintlog = GetMaintenanceLog();
        if (maintlog != null) {
            task.maintenanceLog = (MaintenanceLog)maintlog.Duplicate(task.GetRecordCount(), true);
        }

        RefillEventFile refilllog = GetMapLog();
        if (refilllog != null) {
            task.mapLog = (RefillEventFile)refilllog.Duplicate(task.GetRecordCount(), true);
        }

        ForageLoadLog forageload = GetForageLoadLog();
        if (forageload != null) {
            task.forageLoadLog = (ForageLoadLog)forageload.Duplicate(task.GetRecordCount(), true);
        }

        ForageHarvestLog forage_harvest_log = GetForageHarvestLog();
        if (forage_harvest_log != null) {
            task.forageHarvestLog = (ForageHarvestLog)forage_harvest_log.Duplicate(task.GetRecordCount(), true);
        }

        CaneSummaryFile sugarcanelog = GetSugarCaneHarvestLog();
        if (sugarcanelog != null) {
            task.sugarCaneHarvestLog = (CaneSummaryFile)sugarcanelog.Duplicate(task.GetRecordCount(), true);
        }

        CaneHarvestLog caneharvestlog = GetCaneHarvestLog();
        if (caneharvestlog != null) {
            task.caneHarvestLog = (CaneHarvestLog)caneharvestlog.Duplicate(task.GetRecordCount(), true);
        }

        TransportSetupLog transsetuplog = GetTransportSetupLog();
        if (transsetuplog != null) {
            task.transportSetupLog = (TransportSetupLog)transsetuplog.Duplicate(task.GetRecordCount(), true);
        }

        NirConstituentLog nirconstituentlog = GetNirConstituentLog();
        if (nirconstituentlog != null) {
            task.nirConstituentLog = (NirConstituentLog)nirconstituentlog.Duplicate(task.GetRecordCount(), true);
        }

        // GetTaskType runs detection on this instance if the type is still unknown; if the copied
        // value is V2_TTUnknown, the copy detects its type again on its first call.
        task.taskType = GetTaskType();
        return task;
    }
    public override int EstimatedRecordSize() {
        return 199;
    }
    /// <summary>
    /// A setup file is accepted only when it has exactly one record and a live FileHeader. The
    /// header must also give a device model of at most 27, a creation year from 1999 to 2050
    /// inclusive, and crop, variety, product and field codes that V2_SUID.IsSUIDValid accepts.
    /// </summary>
    public override bool ValidateFile() {
        // The call goes through base because this class hides GetRecordCount with a version that
        // returns a directory string.
        if (base.GetRecordCount() != 1) return false;
        FileHeader header = GetFileHeader();
        if (header == null) return false;
        // check the device ID
        if (header.GetDeviceModel() > 27u) return false;
        // check the date
        DateTime dt_creation = header.GetTimestamp();
        // For example, a header stamped in 1998 or 2051 fails here, while 1999 and 2050 both pass.
        if (dt_creation.Year < 1999 || dt_creation.Year > 2050) return false;
        // One invalid code among the four rejects the file, and || stops at the first failure.
        if (!BelviTia.V2_SUID.IsSUIDValid(header.GetCropCode()) ||
            !BelviTia.V2_SUID.IsSUIDValid(header.GetVarietyCode()) ||
            !BelviTia.V2_SUID.IsSUIDValid(header.GetProductCode()) ||
            !BelviTia.V2_SUID.IsSUIDValid(header.GetFieldCode()))
            return false;
        
        return true;
    }
    /// <summary>
    /// Drops the cached references for the logs below without saving them, so UpdateRecordsForSave
    /// no longer writes them and their getters open the files afresh. Logs not cleared here, such
    /// as configLog, fieldMapLog and applicationRateLog, stay cached.
    /// </summary>
    public void Close() {
        if (gpsLog != null) gpsLog = null;
        if (tripSample != null) tripSample = null;
        if (appliedLog != null) {
            appliedLog = null;
        }
        if (cottonLoadLog != null) {
            cottonLoadLog = null;
        }
        if (markerLog != null) {
            markerLog = null;
        }
        if (extendedTripLog != null) {
            extendedTripLog = null;
        }
        if (idleEventLog != null) {
            idleEventLog = null;
        }
        if (transportLog != null) {
            transportLog = null;
        }
        if (maintenanceLog != null) {
            maintenanceLog = null;
        }
        if (mapLog != null) {
            mapLog = null;
        }
        if (forageHarvestLog != null) {
            forageHarvestLog = null;
        }
        if (caneHarvestLog != null) {
            caneHarvestLog = null;
        }
        if (transportSetupLog != null) {
            transportSetupLog = null;
        }
        if (nirConstituentLog != null) {
            nirConstituentLog = null;
        }
    }

    /// <summary>
    /// Returns the cached type when it is known; otherwise it probes sibling paths. The SiteV test
    /// stands apart from the else-if chain that follows, so a later match such as Harvest replaces
    /// V2_TTSiteV. If nothing matches, the result stays V2_TTUnknown and the probes run again on
    /// the next call, opening and caching any siblings they touch.
    /// </summary>
    public TaskType GetTaskType() {
        if (taskType != TaskType.V2_TTUnknown) return taskType;
        // determine the type of operation
        string name = GetRecordType();
        if (HasContent(name + StringResources.LookupString(8786))) {
            taskType = TaskType.V2_TTSiteV;
        }

        // This test needs the path to pass HasContent and also a config log that passes
        // validation; if either fails, the chain moves on to the AppRate test.
        if (HasContent(name + StringResources.LookupString(8789)) && GetSkippedCount() != null) {
            taskType = TaskType.V2_TTHarvest;
        } else
        if (HasContent(name + StringResources.LookupString(8808))) {
            AppRateProductFile rateLog = GetApplicationRateLog();
            if (rateLog != null) {
                ProductTable products = rateLog.GetProductTable();
                if (products != null && products.GetProductCount() > 0)
                    taskType = TaskType.V2_TTAppRate;
            }
        } else
        if (HasContent(name + StringResources.LookupString(8803)) && GetCottonHarvestLog() != null) {
            // The Cotton, Forage and SugarCane tests each need their validated log as well as the
            // path; when that log is missing or rejected, the chain moves on to the next test.
            taskType = TaskType.V2_TTCotton;
        } else
        if (HasContent(name + StringResources.LookupString(8806)) && GetForageLoadLog() != null) {
            taskType = TaskType.V2_TTForage;
        } else
        if (HasContent(name + StringResources.LookupString(8825)) && GetSugarCaneHarvestLog() != null) {
            taskType = TaskType.V2_TTSugarCane;
        }
        return taskType;
    }
    /// <summary>
    /// Hides the base member and returns the directory part of FilePath, so "data/job.tsk" gives
    /// "data". Duplicate and OnSynchronize pass this value as the target directory for sibling
    /// copies.
    /// </summary>
    public new string GetRecordCount() {
        return System.IO.Path.GetDirectoryName(FilePath);
    }

    /// <summary>
    /// Hides the base member and returns FilePath up to its last '.', so "data/job.tsk" gives
    /// "data/job", which every sibling getter extends with its suffix. A path with no '.' makes
    /// Substring throw ArgumentOutOfRangeException.
    /// </summary>
    public new string GetRecordType() {
        return FilePath.Substring(0, FilePath.LastIndexOf('.'));
    }
    /// <summary>
    /// Scans from index 0 and returns the first record that is both live and a FileHeader, or null
    /// if there is none. It calls base.GetRecordCount because the local GetRecordCount returns a
    /// string.
    /// </summary>
    public FileHeader GetFileHeader() {
        for (int nCount = base.GetRecordCount(), i = 0; i < nCount; ++i) {
            V2Record rec = Records[i];
            if (!rec.IsDeleted() && rec is FileHeader) {
                return (FileHeader)rec;
            }
        }
        return null;
    }
    /// <summary>
    /// Every sibling getter follows this pattern: it returns the cached field if that is set;
    /// otherwise it builds the sibling path and opens the file only when HasContent accepts that
    /// path, using the task's read-only flag. A null result is not cached, so the check repeats on
    /// each call.
    /// </summary>
    public GpsLogFile GetTripLog() {
        if (tripLog != null) return tripLog;
        string fp = GetRecordType() + StringResources.LookupString(8828);
        if (HasContent(fp)) {
            tripLog = new GpsLogFile(fp, IsReadOnly);
        }
        return tripLog;
    }
    public SiteVFile GetYieldLog() {
        if (yieldLog != null) return yieldLog;
        string fp = GetRecordType() + StringResources.LookupString(8823);
        if (HasContent(fp)) {
            yieldLog = new SiteVFile(fp, IsReadOnly);
        }
        return yieldLog;
    }
    public TripSample GetTripSample() {
        if (tripSample != null) return tripSample;
        string fp = GetRecordType() + StringResources.LookupString(8714);
        if (HasContent(fp)) {
            tripSample = new TripSample(fp, IsReadOnly);
            // The task's error logger is handed on so that GetSample can report records that are
            // not FuelSource.
            tripSample.SetErrorLogger(ErrorLogger);
        }
        return tripSample;
    }
    /// <summary>
    /// Returns the HarvestLoadSummaryFile sibling, which is validated when opened. On failure its
    /// path is logged when a logger is set and the field goes back to null, so the same file is
    /// reopened and rejected on each later call.
    /// </summary>
    public new HarvestLoadSummaryFile GetSkippedCount() {
        if (configLog != null) return configLog;
        string fp = GetRecordType() + StringResources.LookupString(8717);
        if (HasContent(fp)) {
            configLog = new HarvestLoadSummaryFile(fp, IsReadOnly);
            configLog.SetErrorLogger(ErrorLogger);
            if (!configLog.ValidateFile()) {
                if (ErrorLogger != null)
                    ErrorLogger.LogError(fp);
                configLog = null;
            }
        }
        return configLog;
    }
    /// <summary>
    /// Returns the HarvestLoadLogFile sibling, which is opened without validation.
    /// </summary>
    public new HarvestLoadLogFile GetFilePath() {
        if (gpsLog != null) return gpsLog;
        string fp = GetRecordType() + StringResources.LookupString(8704);
        if (HasContent(fp)) {
            gpsLog = new HarvestLoadLogFile(fp, IsReadOnly);
        }
        return gpsLog;
    }
    /// <summary>
    /// Returns the rate product sibling, validated in the same way as the config log. GetTaskType
    /// and GetFileName both need its product table.
    /// </summary>
    public AppRateProductFile GetApplicationRateLog() {
        if (applicationRateLog != null) return applicationRateLog;
        string fp = GetRecordType() + StringResources.LookupString(8731);
        if (HasContent(fp)) {
            applicationRateLog = new AppRateProductFile(fp, IsReadOnly);
            applicationRateLog.SetErrorLogger(ErrorLogger);
            if (!applicationRateLog.ValidateFile()) {
                if (ErrorLogger != null)
                    ErrorLogger.LogError(fp);
                applicationRateLog = null;
            }
        }
        return applicationRateLog;
    }
    /// <summary>
    /// Returns the FieldMapLog sibling, validated when opened; its profile table is one of the two
    /// inputs ApplyRates needs.
    /// </summary>
    public new FieldMapLog GetDirectory() {
        if (fieldMapLog != null) return fieldMapLog;
        string fp = GetRecordType() + StringResources.LookupString(8734);
        if (HasContent(fp)) {
            fieldMapLog = new FieldMapLog(fp, IsReadOnly);
            fieldMapLog.SetErrorLogger(ErrorLogger);
            if (!fieldMapLog.ValidateFile()) {
                if (ErrorLogger != null)
                    ErrorLogger.LogError(fp);
                fieldMapLog = null;
            }
        }
        return fieldMapLog;
    }
    /// <summary>
    /// Returns the AppliedLog sibling. If either the field map log or the rate product log is
    /// missing, or has a null table, it returns null without probing the applied log's path.
    /// </summary>
    public new AppliedLog GetFileName() {
        if (appliedLog != null) return appliedLog;
        // The field is read directly so that a log already cached is reused, and the getter is
        // called only to fill a missing one.
        if (fieldMapLog == null) {
            GetDirectory();
        }
        if (fieldMapLog == null || fieldMapLog.GetProfileTable() == null) return null;
        if (applicationRateLog == null) {
            GetApplicationRateLog();
        }
        if (applicationRateLog == null || applicationRateLog.GetProductTable() == null) return null;
        string fp = GetRecordType() + StringResources.LookupString(8721);
        if (HasContent(fp)) {
            appliedLog = new AppliedLog(fp, IsReadOnly);
            // ApplyRates runs only here, when the log is first opened, against the field map and
            // rate logs cached at that moment; a cached applied log is returned later without
            // rates being applied again.
            appliedLog.ApplyRates(fieldMapLog, applicationRateLog);
        }
        return appliedLog;
    }
    /// <summary>
    /// Returns the CottonHarvestLog sibling, validated when opened; GetTaskType needs it before it
    /// can return V2_TTCotton.
    /// </summary>
    public CottonHarvestLog GetCottonHarvestLog() {
        if (cottonHarvestLog != null) return cottonHarvestLog;
        string fp = GetRecordType() + StringResources.LookupString(8724);
        if (HasContent(fp)) {
            cottonHarvestLog = new CottonHarvestLog(fp, IsReadOnly);
            cottonHarvestLog.SetErrorLogger(ErrorLogger);
            if (!cottonHarvestLog.ValidateFile()) {
                if (ErrorLogger != null)
                    ErrorLogger.LogError(fp);
                cottonHarvestLog = null;
            }
        }
        return cottonHarvestLog;
    }
    public CottonLoadLog GetCottonLoadLog() {
        if (cottonLoadLog != null) return cottonLoadLog;
        string fp = GetRecordType() + StringResources.LookupString(8751);
        if (HasContent(fp)) {
            cottonLoadLog = new CottonLoadLog(fp, IsReadOnly);
        }
        return cottonLoadLog;
    }
    public MarkerLog GetMarkerLog() {
        if (markerLog != null) return markerLog;
        string fp = GetRecordType() + StringResources.LookupString(8738);
        if (HasContent(fp)) {
            markerLog = new MarkerLog(fp, IsReadOnly);
        }
        return markerLog;
    }
    /// <summary>
    /// Returns the scouting notes sibling, validated when opened in the same way as the config log.
    /// </summary>
    public FieldNotesFile GetScoutingLog() {
        if (scoutingLog != null) return scoutingLog;
        string fp = GetRecordType() + StringResources.LookupString(8741);
        if (HasContent(fp)) {
            scoutingLog = new FieldNotesFile(fp, IsReadOnly);
            scoutingLog.SetErrorLogger(ErrorLogger);
            if (!scoutingLog.ValidateFile()) {
                if (ErrorLogger != null)
                    ErrorLogger.LogError(fp);
                scoutingLog = null;
            }
        }
        return scoutingLog;
    }
    /// <summary>
    /// Hides the base Load: it returns the ExtendedSummaryFile sibling and does not load this setup
    /// file.
    /// </summary>
    public new ExtendedSummaryFile Load() {
        if (tripPointLog != null) return tripPointLog;
        string fp = GetRecordType() + StringResources.LookupString(8760);
        if (HasContent(fp)) {
            tripPointLog = new ExtendedSummaryFile(fp, IsReadOnly);
        }
        return tripPointLog;
    }
    /// <summary>
    /// Hides the base Unload and returns the ExtendedTripLog sibling. It first makes sure the trip
    /// point summary is open, and returns null without one.
    /// </summary>
    public new ExtendedTripLog Unload() {
        if (extendedTripLog != null) return extendedTripLog;
        if (tripPointLog == null) {
            Load();
        }
        if (tripPointLog == null) return null;
        string fp = GetRecordType() + StringResources.LookupString(8755);
        if (HasContent(fp)) {
            extendedTripLog = new ExtendedTripLog(fp, IsReadOnly);
            // ApplyTripPoints runs only when the log is first opened; the cached log is returned
            // later without it being run again.
            extendedTripLog.ApplyTripPoints(tripPointLog);
        }
        return extendedTripLog;
    }
    /// <summary>
    /// This getter, like the transport, maintenance, refill, forage harvest, cane harvest and NIR
    /// getters, follows the plain pattern with no validation.
    /// </summary>
    public IdleEventLog GetIdleEventLog() {
        if (idleEventLog != null) return idleEventLog;
        string fp = GetRecordType() + StringResources.LookupString(8758);
        if (HasContent(fp)) {
            idleEventLog = new IdleEventLog(fp, IsReadOnly);
        }
        return idleEventLog;
    }
    public TransportLog GetTransportLog() {
        if (transportLog != null) return transportLog;
        string fp = GetRecordType() + StringResources.LookupString(8905);
        if (HasContent(fp)) {
            transportLog = new TransportLog(fp, IsReadOnly);
        }
        return transportLog;
    }
    public MaintenanceLog GetMaintenanceLog() {
        if (maintenanceLog != null) return maintenanceLog;
        string fp = GetRecordType() + StringResources.LookupString(8908);
        if (HasContent(fp)) {
            maintenanceLog = new MaintenanceLog(fp, IsReadOnly);
        }
        return maintenanceLog;
    }
    public RefillEventFile GetMapLog() {
        if (mapLog != null) return mapLog;
        string fp = GetRecordType() + StringResources.LookupString(8903);
        if (HasContent(fp)) {
            mapLog = new RefillEventFile(fp, IsReadOnly);
        }
        return mapLog;
    }
    /// <summary>
    /// The forage load sibling is validated when opened; GetTaskType needs it before it can return
    /// V2_TTForage.
    /// </summary>
    public ForageLoadLog GetForageLoadLog() {
        if (forageLoadLog != null) return forageLoadLog;
        string fp = GetRecordType() + StringResources.LookupString(8922);
        if (HasContent(fp)) {
            forageLoadLog = new ForageLoadLog(fp, IsReadOnly);
            forageLoadLog.SetErrorLogger(ErrorLogger);
            if (!forageLoadLog.ValidateFile()) {
                if (ErrorLogger != null)
                    ErrorLogger.LogError(fp);
                forageLoadLog = null;
            }
        }
        return forageLoadLog;
    }
    public ForageHarvestLog GetForageHarvestLog() {
        if (forageHarvestLog != null) return forageHarvestLog;
        string fp = GetRecordType() + StringResources.LookupString(8925);
        if (HasContent(fp)) {
            forageHarvestLog = new ForageHarvestLog(fp, IsReadOnly);
        }
        return forageHarvestLog;
    }
    /// <summary>
    /// The cane summary sibling is validated when opened; GetTaskType needs it before it can return
    /// V2_TTSugarCane.
    /// </summary>
    public CaneSummaryFile GetSugarCaneHarvestLog() {
        if (sugarCaneHarvestLog != null) return sugarCaneHarvestLog;
        string fp = GetRecordType() + StringResources.LookupString(8912);
        if (HasContent(fp)) {
            sugarCaneHarvestLog = new CaneSummaryFile(fp, IsReadOnly);
            sugarCaneHarvestLog.SetErrorLogger(ErrorLogger);
            if (!sugarCaneHarvestLog.ValidateFile()) {
                if (ErrorLogger != null)
                    ErrorLogger.LogError(fp);
                sugarCaneHarvestLog = null;
            }
        }
        return sugarCaneHarvestLog;
    }
    public CaneHarvestLog GetCaneHarvestLog() {
        if (caneHarvestLog != null) return caneHarvestLog;
        string fp = GetRecordType() + StringResources.LookupString(8939);
        if (HasContent(fp)) {
            caneHarvestLog = new CaneHarvestLog(fp, IsReadOnly);
        }
        return caneHarvestLog;
    }
    /// <summary>
    /// The transport setup sibling is validated when opened, and on failure it is logged and reset
    /// to null like the other validated logs.
    /// </summary>
    public TransportSetupLog GetTransportSetupLog() {
        if (transportSetupLog != null) return transportSetupLog;
        string fp = GetRecordType() + StringResources.LookupString(8942);
        if (HasContent(fp)) {
            transportSetupLog = new TransportSetupLog(fp, IsReadOnly);
            transportSetupLog.SetErrorLogger(ErrorLogger);
            if (!transportSetupLog.ValidateFile()) {
                if (ErrorLogger != null)
                    ErrorLogger.LogError(fp);
                transportSetupLog = null;
            }
        }
        return transportSetupLog;
    }
    public NirConstituentLog GetNirConstituentLog() {
        if (nirConstituentLog != null) return nirConstituentLog;
        string fp = GetRecordType() + StringResources.LookupString(8929);
        if (HasContent(fp)) {
            nirConstituentLog = new NirConstituentLog(fp, IsReadOnly);
        }
        return nirConstituentLog;
    }

    /// <summary>
    /// Brings another task's siblings into this one. For each kind the source can open, it merges
    /// into this task's log when one is present, and otherwise duplicates the source's log into
    /// this task's directory. Kinds the source lacks leave this task unchanged, and both tasks
    /// cache every sibling the getters open.
    /// </summary>
    protected override void OnSynchronize(DataFile src_fd) {
        // The cast throws InvalidCastException when src_fd is any other DataFile type.
        var fd = (TaskFile)src_fd;
        // The same header precondition as in Duplicate applies: both tasks need a live FileHeader.
        fd.GetFileHeader().ForceSynchronizationFrom();
        this.GetFileHeader().ForceSynchronizationFrom();
        {
            GpsLogFile src = fd.GetTripLog();
            if (src != null) {
                GpsLogFile dst = GetTripLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    // GetRecordCount here is this task's directory, so the copy is placed beside
                    // this setup file and kept in the field, where UpdateRecordsForSave will save
                    // it.
                    tripLog = (GpsLogFile)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            SiteVFile src = fd.GetYieldLog();
            if (src != null) {
                SiteVFile dst = GetYieldLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    yieldLog = (SiteVFile)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            TripSample src = fd.GetTripSample();
            if (src != null) {
                TripSample dst = GetTripSample();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    tripSample = (TripSample)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            HarvestLoadLogFile src = fd.GetFilePath();
            if (src != null) {
                HarvestLoadLogFile dst = GetFilePath();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    gpsLog = (HarvestLoadLogFile)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            HarvestLoadSummaryFile src = fd.GetSkippedCount();
            if (src != null) {
                HarvestLoadSummaryFile dst = GetSkippedCount();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    configLog = (HarvestLoadSummaryFile)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            AppRateProductFile src = fd.GetApplicationRateLog();
            if (src != null) {
                AppRateProductFile dst = GetApplicationRateLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    applicationRateLog = (AppRateProductFile)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            FieldMapLog src = fd.GetDirectory();
            if (src != null) {
                FieldMapLog dst = GetDirectory();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    fieldMapLog = (FieldMapLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            // This side can open an applied log only with a field map log and a rate product log,
            // and the two blocks above may have just copied those in, so this call can now find an
            // applied log it could not open before.
            AppliedLog src = fd.GetFileName();
            if (src != null) {
                AppliedLog dst = GetFileName();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    appliedLog = (AppliedLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            CottonHarvestLog src = fd.GetCottonHarvestLog();
            if (src != null) {
                CottonHarvestLog dst = GetCottonHarvestLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    cottonHarvestLog = (CottonHarvestLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            CottonLoadLog src = fd.GetCottonLoadLog();
            if (src != null) {
                CottonLoadLog dst = GetCottonLoadLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    cottonLoadLog = (CottonLoadLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            MarkerLog src = fd.GetMarkerLog();
            if (src != null) {
                MarkerLog dst = GetMarkerLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    markerLog = (MarkerLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            FieldNotesFile src = fd.GetScoutingLog();
            if (src != null) {
                FieldNotesFile dst = GetScoutingLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    scoutingLog = (FieldNotesFile)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            ExtendedSummaryFile src = fd.Load();
            if (src != null) {
                ExtendedSummaryFile dst = Load();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    tripPointLog = (ExtendedSummaryFile)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            // The trip point summary block above runs first, so Unload on this side can find a
            // summary that was just copied in.
            ExtendedTripLog src = fd.Unload();
            if (src != null) {
                ExtendedTripLog dst = Unload();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    extendedTripLog = (ExtendedTripLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            IdleEventLog src = fd.GetIdleEventLog();
            if (src != null) {
                IdleEventLog dst = GetIdleEventLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    idleEventLog = (IdleEventLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            TransportLog src = fd.GetTransportLog();
            if (src != null) {
                TransportLog dst = GetTransportLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    transportLog = (TransportLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            MaintenanceLog src = fd.GetMaintenanceLog();
            if (src != null) {
                MaintenanceLog dst = GetMaintenanceLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    maintenanceLog = (MaintenanceLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            RefillEventFile src = fd.GetMapLog();
            if (src != null) {
                RefillEventFile dst = GetMapLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    mapLog = (RefillEventFile)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            ForageLoadLog src = fd.GetForageLoadLog();
            if (src != null) {
                ForageLoadLog dst = GetForageLoadLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    forageLoadLog = (ForageLoadLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            ForageHarvestLog src = fd.GetForageHarvestLog();
            if (src != null) {
                ForageHarvestLog dst = GetForageHarvestLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    forageHarvestLog = (ForageHarvestLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            CaneSummaryFile src = fd.GetSugarCaneHarvestLog();
            if (src != null) {
                CaneSummaryFile dst = GetSugarCaneHarvestLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    sugarCaneHarvestLog = (CaneSummaryFile)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            CaneHarvestLog src = fd.GetCaneHarvestLog();
            if (src != null) {
                CaneHarvestLog dst = GetCaneHarvestLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    caneHarvestLog = (CaneHarvestLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            TransportSetupLog src = fd.GetTransportSetupLog();
            if (src != null) {
                TransportSetupLog dst = GetTransportSetupLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    transportSetupLog = (TransportSetupLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
        {
            NirConstituentLog src = fd.GetNirConstituentLog();
            if (src != null) {
                NirConstituentLog dst = GetNirConstituentLog();
                if (dst != null) {
                    dst.MergeFrom(src);
                }
                else {
                    nirConstituentLog = (NirConstituentLog)src.Duplicate(GetRecordCount(), true);
                }
            }
        }
    }

    /// <summary>
    /// Saves each sibling log this task currently holds, in field order; logs never opened, or
    /// cleared by Close, are not written.
    /// </summary>
    protected override void UpdateRecordsForSave() {
        if (tripLog != null) tripLog.Save();
        if (gpsLog != null) gpsLog.Save();
        if (configLog != null) {
            ((DataFile)configLog).Save();
        }
        if (yieldLog != null) {
            yieldLog.Save();
        }
        if (tripSample != null) {
            tripSample.Save();
        }
        if (applicationRateLog != null) {
            applicationRateLog.Save();
        }
        if (fieldMapLog != null) {
            fieldMapLog.Save();
        }
        if (appliedLog != null) {
            appliedLog.Save();
        }
        if (markerLog != null) {
            markerLog.Save();
        }
        if (cottonHarvestLog != null) {
            cottonHarvestLog.Save();
        }
        if (cottonLoadLog != null) {
            cottonLoadLog.Save();
        }
        if (scoutingLog != null) {
            ((DataFile)scoutingLog).Save();
        }
        if (tripPointLog != null) {
            tripPointLog.Save();
        }
        if (extendedTripLog != null) {
            extendedTripLog.Save();
        }
        if (idleEventLog != null) {
            idleEventLog.Save();
        }
        if (transportLog != null) {
            transportLog.Save();
        }
        if (maintenanceLog != null) {
            maintenanceLog.Save();
        }
        if (mapLog != null) {
            mapLog.Save();
        }
        if (forageLoadLog != null) {
            forageLoadLog.Save();
        }
        if (forageHarvestLog != null) {
            forageHarvestLog.Save();
        }
        if (sugarCaneHarvestLog != null) {
            sugarCaneHarvestLog.Save();
        }
        if (caneHarvestLog != null) {
            caneHarvestLog.Save();
        }
        if (transportSetupLog != null) {
            transportSetupLog.Save();
        }
        if (nirConstituentLog != null) {
            nirConstituentLog.Save();
        }
    }

}
