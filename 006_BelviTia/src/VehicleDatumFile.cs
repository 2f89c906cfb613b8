/*
 * Manages a vehicle datum file whose Save hides DataFile.Save: instead of writing, it appends a
 * new BoundaryVehicleDatumRecord numbered by the list length and named with recordName. Writing to
 * disk goes through DataFile.Save, which FieldFile reaches by casting. GetVehicleDatum returns the
 * first record not marked deleted.
 */
using BelviTia;
using System;
using System.IO;

internal class VehicleDatumFile : DataFile
{
    private string recordName;
    public VehicleDatumFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.BoundaryVehicleDatum;
        if (Records.Count > 0)
        {
            BoundaryVehicleDatumRecord record = (BoundaryVehicleDatumRecord)Records[0];
            recordName = record.GetName();
        }
    }
    /// <summary>
    /// Calls the hiding Save at once, so a new file starts in memory with one record under name.
    /// </summary>
    public VehicleDatumFile(string path, string name)
    {
        recordName = name;
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.BoundaryVehicleDatum;
        Save();
    }
    private VehicleDatumFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.BoundaryVehicleDatum;
    }
    public new BoundaryVehicleDatumRecord Save()
    {
        BoundaryVehicleDatumRecord result = new BoundaryVehicleDatumRecord((uint)Records.Count, recordName);
        this.AddRecord(result, true);
        return result;
    }
    public override DataFile Duplicate(string directory, bool deep = true)
    {
        VehicleDatumFile copy = new VehicleDatumFile(Path.Combine(directory, this.GetFileName()));
        copy.CopyRecordsFrom(this);
        return copy;
    }

    public override int EstimatedRecordSize()
    {
        return 56;
    }

    /// <summary>
    /// Any exception, such as a record that is not a BoundaryVehicleDatumRecord, adds one to
    /// SkippedCount and returns null.
    /// </summary>
    public BoundaryVehicleDatumRecord GetVehicleDatum()
    {
        try
        {
            int num = this.GetRecordCount();
            if (num > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    V2Record record = Records[i];
                    if (!record.IsDeleted())
                    {
                        return (BoundaryVehicleDatumRecord)record;
                    }
                }
            }
            return null;
        }
        catch (Exception)
        {
            SkippedCount++;
            return null;
        }
    }
    /// <summary>
    /// Reports the file as valid without loading or inspecting its records.
    /// </summary>
    public override bool ValidateFile()
    {
        return true;
    }
}
