using System.IO;
using BelviTia;

/// <summary>
/// A field of a card as its readers see it, over its field file and the files beside it: boundary
/// (polygons file), obstacles (settings file), guidance (swath records), prescriptions, tasks (the
/// task files it refers to), variety zones (process file), and its map (m), path (n) and zone (o)
/// datums. Each part is read when first asked for.
/// </summary>
internal class FieldRecord : ICNHV2Field
{
    protected FieldFile Native;
    protected ICNHV2Farm ParentFarm;
    protected PropertyBag Properties = new PropertyBag();
    protected GuidanceList Guidance;
    protected PrescriptionList Prescriptions;
    protected TaskList Tasks;
    protected DatumList MapDatums;
    protected DatumList PathDatums;
    protected DatumList ZoneDatums;

    public FieldRecord(FieldFile native, ICNHV2Farm farm)
    {
        Native = native;
        ParentFarm = farm;
    }

    public FieldFile b()
    {
        return Native;
    }

    public DatumList m
    {
        get
        {
            SwathVehicleDatumFile file = Native.GetMapFile(false);
            return file == null ? null : MapDatums ?? (MapDatums = new DatumList(file.FindDatum()));
        }
    }

    public DatumList n
    {
        get
        {
            ObstacleVehicleDatumFile file = Native.GetDefinitionFile(false);
            return file == null ? null : PathDatums ?? (PathDatums = new DatumList(file.FindDatum()));
        }
    }

    public DatumList o
    {
        get
        {
            VehicleDatumFile file = Native.GetVehicleDatumFile(false);
            return file == null ? null : ZoneDatums ?? (ZoneDatums = new DatumList(file.GetVehicleDatum()));
        }
    }

    public string SUID => Native.GetFieldRecord().GetIdString();

    public string Name => Native.GetFieldRecord().GetFieldName();

    public double Area => Native.GetFieldRecord().Stamp();

    public ICNHV2TaskColl TaskCollection
    {
        get
        {
            if (Tasks == null)
            {
                Tasks = new TaskList();
                int count = Native.LoadReferenceFiles();
                for (int i = 0; i < count; i++)
                {
                    Tasks.c(new TaskSource(Native.GetReferenceFile(i), this));
                }
            }
            return Tasks;
        }
    }

    public ICNHV2PropertyColl AdditionalProperties => Properties;

    /// <summary>Null when the field has no boundary file.</summary>
    public ICNHV2Boundary Boundary
    {
        get
        {
            PolygonsFile file = Native.GetPolygonsFile(false);
            return file == null ? null : new BoundaryItem(file, this);
        }
    }

    public ICNHV2PrescriptionColl PrescriptionCollection
    {
        get
        {
            if (Prescriptions == null)
            {
                Prescriptions = new PrescriptionList();
                int count = Native.LoadPrescriptions();
                for (int i = 0; i < count; i++)
                {
                    Prescriptions.c(new PrescriptionSource(Native.GetPrescription(i), this));
                }
            }
            return Prescriptions;
        }
    }

    public ICNHV2GuidanceColl GuidanceCollection
    {
        get
        {
            if (Guidance == null)
            {
                Guidance = new GuidanceList();
                int count = Native.GetSkippedCount();
                for (int i = 0; i < count; i++)
                {
                    Guidance.c(new GuidanceSource(Native.GetSwathRecord(i), this));
                }
            }
            return Guidance;
        }
    }

    public ICNHV2Farm Farm => ParentFarm;

    /// <summary>
    /// The field's obstacles (ICNHV2ObstacleColl), null when it has no obstacle file; any other
    /// request gives null.
    /// </summary>
    public object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type)
    {
        ObstacleCollectionNative file = interface_type == CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceObstacle ? Native.GetSettingsFile(false) : null;
        return file == null ? null : new ObstacleItem(file, this);
    }

    /// <summary>Null when the field has no variety zone file.</summary>
    public ICNHV2VarietyZones VarietyZones
    {
        get
        {
            ProcessFile file = Native.GetProcessFile(false);
            if (file == null)
            {
                return null;
            }
            VarietyZoneCollection zones = new VarietyZoneCollection();
            zones.a(file);
            return zones;
        }
    }
}

/// <summary>
/// Prescriptions read from a card, found by SUID.
/// </summary>
internal class PrescriptionList : DataCollectionBase<ICNHV2Prescription>, ICNHV2PrescriptionColl
{
    public bool IsPrescriptionInColl(ref string SUID, ref ICNHV2Prescription foundObj)
    {
        foreach (ICNHV2Prescription prescription in lo)
        {
            if (prescription.SUID == SUID)
            {
                foundObj = prescription;
                return true;
            }
        }
        return false;
    }
}

/// <summary>
/// Tasks read from a card, found by SUID.
/// </summary>
internal class TaskList : DataCollectionBase<ICNHV2Task>, ICNHV2TaskColl
{
    public bool IsTaskInColl(ref string SUID, ref ICNHV2Task foundObj)
    {
        foreach (ICNHV2Task task in lo)
        {
            if (task.SUID == SUID)
            {
                foundObj = task;
                return true;
            }
        }
        return false;
    }
}
