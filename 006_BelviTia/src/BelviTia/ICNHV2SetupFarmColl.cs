/*
 * Models the card's farm collection. Items can be counted, indexed two ways, found by SUID or by
 * name, copied in from a plain farm, or created empty with or without a caller-supplied SUID.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupFarmColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count { get; }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupFarm this[int Index] { get; }

        [System.ComponentModel.Description("Add a copy of the given farm to the collection")]
        void AddFarm(BelviTia.ICNHV2Farm farm, out BelviTia.ICNHV2SetupFarm result);

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupFarm get_Entry(int Index);

        /// <summary>
        /// The SUID overload takes its string by ref and the name overload takes it by value. A
        /// call written with ref therefore picks the SUID lookup, and a plain string picks the name
        /// lookup. In both cases foundObj must be assigned before the call.
        /// </summary>
        [System.ComponentModel.Description("Finds and returns the setup farm if found")]
        bool IsFarmInColl(ref string SUID, ref BelviTia.ICNHV2SetupFarm foundObj);   

        [System.ComponentModel.Description("Finds and returns the setup farm if found")]
        bool IsFarmInColl(string Name, ref BelviTia.ICNHV2SetupFarm foundObj);

        [System.ComponentModel.Description("Create a new empty setup farm in the collection")]
        void NewSetupFarm(out BelviTia.ICNHV2SetupFarm farm);

        [System.ComponentModel.Description("Create a new empty setup farm in the collection using a specific SUID")]
        void NewSetupFarm(out BelviTia.ICNHV2SetupFarm farm, string suid);
    }
}
