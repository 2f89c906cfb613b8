using System.Collections;
using BelviTia;

/// <summary>
/// The prescriptions of a setup field (its field file's prescription files), found by SUID or by
/// name. A new prescription is a new prescription file of the field, grid unless a raster is asked.
/// </summary>
internal class PrescriptionCollection : DataCollectionBase<ICNHV2SetupPrescription>, ICNHV2SetupPrescriptionColl, IEnumerable
{
    protected FieldFile Native;

    public void a(FieldFile native)
    {
        Native = native;
        lo.Clear();
        for (int i = 0; i < native.Prescriptions.Count; i++)
        {
            lo.Add(new SetupPrescription(native.Prescriptions[i]));
        }
    }

    public bool IsPrescriptionInColl(ref string SUID, ref ICNHV2SetupPrescription foundObj)
    {
        foreach (ICNHV2SetupPrescription prescription in lo)
        {
            if (prescription.SUID == SUID)
            {
                foundObj = prescription;
                return true;
            }
        }
        return false;
    }

    public bool IsPrescriptionInColl(string Name, ref ICNHV2SetupPrescription foundObj)
    {
        foreach (ICNHV2SetupPrescription prescription in lo)
        {
            if (prescription.Name == Name)
            {
                foundObj = prescription;
                return true;
            }
        }
        return false;
    }

    /// <summary>A copy of a prescription read from another card, in this field's folder.</summary>
    public void b(ICNHV2Prescription source, out ICNHV2SetupPrescription result)
    {
        SetupPrescription prescription = new SetupPrescription(Native.ImportPrescription(((PrescriptionSource)source).c()));
        lo.Add(prescription);
        result = prescription;
    }

    public ICNHV2SetupPrescription NewPrescription()
    {
        return NewTypedPrescription(CNHV2PrescriptionType.CNHV2PrescriptionTypePolygon, V2_SUID.GenerateSUID());
    }

    public ICNHV2SetupPrescription NewTypedPrescription(CNHV2PrescriptionType Type)
    {
        return NewTypedPrescription(Type, V2_SUID.GenerateSUID());
    }

    public ICNHV2SetupPrescription NewPrescription(string suid)
    {
        return NewTypedPrescription(CNHV2PrescriptionType.CNHV2PrescriptionTypePolygon, suid);
    }

    public ICNHV2SetupPrescription NewTypedPrescription(CNHV2PrescriptionType Type, string suid)
    {
        SetupPrescription prescription = new SetupPrescription(Native.AddPrescription((PrescriptionSetupRecord.V2_PrescriptionTypes)Type, suid));
        lo.Add(prescription);
        return prescription;
    }
}
