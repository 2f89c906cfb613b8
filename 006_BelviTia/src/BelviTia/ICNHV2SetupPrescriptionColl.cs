/*
 * Models a field's prescription collection: a count, two index members, lookup by SUID or by name,
 * and four creation methods. The creation methods combine an optional type with an optional SUID,
 * and each returns the new prescription directly.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupPrescriptionColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        /// <summary>
        /// The attributes give this indexer as 0-based and get_Entry as 1-based.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupPrescription this[int Index]
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupPrescription get_Entry(int Index);

        [System.ComponentModel.Description("Finds and returns the Prescription if found")]
        bool IsPrescriptionInColl(ref string SUID, ref ICNHV2SetupPrescription foundObj);

        [System.ComponentModel.Description("Finds and returns the Prescription if found")]
        bool IsPrescriptionInColl(string Name, ref ICNHV2SetupPrescription foundObj);

        [System.ComponentModel.Description("method NewPrescription")]
        ICNHV2SetupPrescription NewPrescription();

        /// <summary>
        /// Use the typed overloads when the type matters, because a prescription's PrescriptionType
        /// cannot be set afterwards through its interface.
        /// </summary>
        [System.ComponentModel.Description("method NewTypedPrescription")]
        ICNHV2SetupPrescription NewTypedPrescription(CNHV2PrescriptionType Type);

        [System.ComponentModel.Description("method NewPrescription with suid")]
        ICNHV2SetupPrescription NewPrescription(string suid);

        [System.ComponentModel.Description("method NewTypedPrescription with suid")]
        ICNHV2SetupPrescription NewTypedPrescription(CNHV2PrescriptionType Type, string suid);
    }
}
