/*
 * Models the farm's field collection with the same shape as the farm collection: a count, two
 * index members, lookup by SUID or by name, copying in a plain field, and creating empty fields
 * with or without a given SUID.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupFieldColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        ICNHV2SetupField this[int Index]
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        ICNHV2SetupField get_Entry(int Index);

        /// <summary>
        /// Passing the SUID with ref selects this overload, while a plain string selects the name
        /// overload below. Both report success through the return value and write the match into
        /// foundObj, which must be assigned beforehand.
        /// </summary>
        [System.ComponentModel.Description("Signals and finds the Container object")]
        bool IsFieldInColl( ref string SUID, ref ICNHV2SetupField foundObj);


        [System.ComponentModel.Description("Signals and finds the Container object")]
        bool IsFieldInColl(string Name, ref ICNHV2SetupField foundObj);
        [System.ComponentModel.Description("Add a copy of the given field to the collection")]
        void AddField(BelviTia.ICNHV2Field field, out BelviTia.ICNHV2SetupField result);
        [System.ComponentModel.Description("Create a new empty setup field in the collection")]
        void NewSetupField(out BelviTia.ICNHV2SetupField field);

        [System.ComponentModel.Description("Create a new empty setup field in the collection using a specific SUID")]
        void NewSetupField(out BelviTia.ICNHV2SetupField field, string suid);
    }
}
