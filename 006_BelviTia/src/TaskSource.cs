using System;
using System.IO;
using BelviTia;

/// <summary>
/// A task of a card as its readers see it, over its task file: name (the file's), SUID, start time
/// and crop (its header record), operation (its type), datasets (one per product of a rate task,
/// else one for its crop log, plus one for each marker, idle and transport log present). Vehicle,
/// operator, implement and tag, the trip totals and the file hash are not in the task files this
/// source reads: they stay empty or 0.
/// </summary>
internal class TaskSource : ICNHV2Task
{
    /// <summary>
    /// Every member reads from this task file, and ParentField is returned unchanged as Field.
    /// </summary>
    protected TaskFile File;
    protected ICNHV2Field ParentField;
    protected DatasetCollection Datasets;
    /// <summary>
    /// Nothing in this class adds to the bag, so AdditionalProperties starts empty.
    /// </summary>
    protected PropertyBag Properties = new PropertyBag();

    public TaskSource(TaskFile file, ICNHV2Field field)
    {
        File = file;
        ParentField = field;
    }

    public TaskFile b()
    {
        return File;
    }

    /// <summary>
    /// With no header record the start time is DateTime.MinValue rather than an exception.
    /// </summary>
    public DateTime TaskStartTime => File.GetFileHeader()?.GetTimestamp() ?? DateTime.MinValue;

    public CNHV2OperationType OperationType
    {
        get
        {
            // Scouting has no operation of its own and maps to Other. Any task type not listed
            // here maps to Undefined.
            switch (File.GetTaskType())
            {
                case TaskFile.TaskType.V2_TTHarvest: return CNHV2OperationType.CNHV2OperationTypeGrainHarvest;
                case TaskFile.TaskType.V2_TTAppRate: return CNHV2OperationType.CNHV2OperationTypeSpray;
                case TaskFile.TaskType.V2_TTCotton: return CNHV2OperationType.CNHV2OperationTypeCottonHarvest;
                case TaskFile.TaskType.V2_TTSiteV: return CNHV2OperationType.CNHV2OperationTypeSiteVerify;
                case TaskFile.TaskType.V2_TTForage: return CNHV2OperationType.CNHV2OperationTypeForageHarvest;
                case TaskFile.TaskType.V2_TTSugarCane: return CNHV2OperationType.CNHV2OperationTypeCaneHarvest;
                case TaskFile.TaskType.V2_TTScouting: return CNHV2OperationType.CNHV2OperationTypeOther;
                default: return CNHV2OperationType.CNHV2OperationTypeUndefined;
            }
        }
    }

    /// <summary>
    /// This is the enum member's name, for example CNHV2OperationTypeSpray for a rate task.
    /// </summary>
    public string OperationName => OperationType.ToString();

    /// <summary>
    /// This is 0 when the file has no header record.
    /// </summary>
    public int OperationInstance => File.GetFileHeader()?.h() ?? 0;

    /// <summary>
    /// The crop code is text, and only a whole number parses. "12" gives 12, while a missing
    /// header, an empty code or "12a" gives 0.
    /// </summary>
    public int CropID => int.TryParse(File.GetFileHeader()?.GetCropCode(), out int id) ? id : 0;

    public string VehicleName => string.Empty;
    public string VehicleSUID => string.Empty;
    public string OperatorName => string.Empty;
    public string OperatorSUID => string.Empty;
    public string ImplementName => string.Empty;
    public string ImplementSUID => string.Empty;
    public string TagName => string.Empty;
    public string TagSUID => string.Empty;
    public int InWorkSampleCount => 0;
    public int OutOfWorkSampleCount => 0;
    public int InWorkTime => 0;
    public int OutOfWorkTime => 0;
    public int RoadingTime => 0;
    public double InWorkDistance => 0;
    public double OutOfWorkDistance => 0;
    public double RoadingDistance => 0;
    public double AreaSummary => 0;
    public uint GuidanceEngagedTime => 0;
    public double GuidanceEngagedArea => 0;
    public string FileHash => string.Empty;

    /// <summary>
    /// The file name without its extension, so neither the folder nor the extension appears in it.
    /// </summary>
    public string Name => Path.GetFileNameWithoutExtension(((DataFile)File).GetFileName());

    /// <summary>
    /// Without a header record the SUID falls back to Name.
    /// </summary>
    public string SUID => File.GetFileHeader()?.GetIdString() ?? Name;

    public ICNHV2Field Field => ParentField;

    public ICNHV2DatasetColl DatasetCollection
    {
        get
        {
            // The collection is built on the first read and kept. Later reads return the same
            // collection, including any site verification dataset added since.
            if (Datasets == null)
            {
                Datasets = new DatasetCollection();
                // Every task except a rate task gets one dataset, index 1. A rate task gets one
                // per product, indices 1 to the count, and a count of 0 gives none.
                int products = 1;
                if (File.GetTaskType() == TaskFile.TaskType.V2_TTAppRate)
                {
                    products = File.GetApplicationRateLog().GetProductTable().GetProductCount();
                }
                for (int i = 1; i <= products; i++)
                {
                    CnhvDataset dataset = new CnhvDataset();
                    dataset.Initialize(File, i);
                    Datasets.Add(dataset);
                }
                // Log datasets follow the product datasets, always in the order marker, idle,
                // transport, and each only when its log is present.
                if (File.GetMarkerLog() != null)
                {
                    CnhvDataset marker = new CnhvDataset();
                    marker.InitializeMarkerLog(File);
                    Datasets.Add(marker);
                }
                if (File.GetIdleEventLog() != null)
                {
                    CnhvDataset idle = new CnhvDataset();
                    idle.InitializeIdleEvents(File);
                    Datasets.Add(idle);
                }
                if (File.GetTransportLog() != null)
                {
                    CnhvDataset transport = new CnhvDataset();
                    transport.InitializeTransportEvents(File);
                    Datasets.Add(transport);
                }
            }
            return Datasets;
        }
    }

    public ICNHV2PropertyColl AdditionalProperties => Properties;

    /// <summary>
    /// Only the trip log decides this; the other logs do not count.
    /// </summary>
    public bool HasSpatialData => File.GetTripLog() != null;

    /// <summary>Adds a site verification dataset over the task's trip log.</summary>
    public void BuildSiteVDataset()
    {
        CnhvDataset dataset = new CnhvDataset();
        // Going through the property builds the collection first, so this dataset lands after the
        // others. Each call adds one more.
        dataset.InitializeSiteV(File);
        ((DatasetCollection)DatasetCollection).Add(dataset);
    }

    public object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type)
    {
        // No additional interface is offered for any type, so callers always get null.
        return null;
    }
}
