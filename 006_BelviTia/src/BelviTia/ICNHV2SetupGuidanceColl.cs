/*
 * Models a field's guidance collection: a count, two index members, lookup by SUID or by name,
 * copying in a plain guidance, and creating empty entries. Unlike the farm and grower collections,
 * the create methods return the new item directly instead of through out.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupGuidanceColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupGuidance this[int Index]
        {
	        get;
        }	

        [System.ComponentModel.Description("Add a copy of the given guidance to the collection")]
        void AddGuidance(BelviTia.ICNHV2Guidance guidance, out BelviTia.ICNHV2SetupGuidance result);

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupGuidance get_Entry(int Index);

        /// <summary>
        /// The SUID is passed by ref and the name by value. The return value says whether foundObj
        /// was filled, and foundObj must be assigned before the call.
        /// </summary>
        [System.ComponentModel.Description("Signals and finds the Container object")]
        bool IsGuidanceInColl(ref string SUID, ref ICNHV2SetupGuidance foundObj);

        [System.ComponentModel.Description("Signals and finds the Container object")]
        bool IsGuidanceInColl(string Name, ref ICNHV2SetupGuidance foundObj);

        [System.ComponentModel.Description("Create a new empty setup guidance in the collection")]
        ICNHV2SetupGuidance NewSetupGuidance();

        [System.ComponentModel.Description("Create a new empty setup guidance with suid in the collection")]
        ICNHV2SetupGuidance NewSetupGuidance(string suid);
    }

}
