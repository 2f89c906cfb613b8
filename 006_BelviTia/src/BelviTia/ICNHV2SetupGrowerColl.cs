/*
 * Models the card's grower collection, with counted and indexed access, lookup by SUID or by name,
 * copying in a plain grower, and creating empty growers with or without a given SUID.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupGrowerColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupGrower this[int Index]
        {
	        get;
        }	

        /// <summary>
        /// The copy comes back through the out parameter result, so later edits belong on that
        /// object rather than on the grower that was passed in.
        /// </summary>
        [System.ComponentModel.Description("Add a copy of the given grower to the collection")]
        void AddGrower(BelviTia.ICNHV2Grower grower, out BelviTia.ICNHV2SetupGrower result);

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupGrower get_Entry(int Index);

        [System.ComponentModel.Description("Finds the Grower object")]
        bool IsGrowerInColl(ref string SUID, ref BelviTia.ICNHV2SetupGrower foundObj);

        [System.ComponentModel.Description("Finds the Grower object")]
        bool IsGrowerInColl(string Name, ref BelviTia.ICNHV2SetupGrower foundObj);

        /// <summary>
        /// Both overloads hand the new grower back through out. Per its attribute, the overload
        /// with suid uses the given string as the grower's SUID.
        /// </summary>
        [System.ComponentModel.Description("Create a new empty setup grower in the collection")]
        void NewSetupGrower(out BelviTia.ICNHV2SetupGrower grower);

        [System.ComponentModel.Description("Create a new empty setup grower in the collection using a specific SUID")]
        void NewSetupGrower(out BelviTia.ICNHV2SetupGrower grower, string suid);
    }

}
