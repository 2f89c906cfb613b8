/*
 * Models a product's mix components, which are counted and indexed, added one at a time with
 * AddComponent, and removed only all together by RemoveAll.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupProductCompColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupProductComp this[int Index]
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupProductComp get_Entry(int Index);

        /// <summary>
        /// Takes a setup product and an amount and returns the new component directly; its Amount
        /// can still be changed afterwards through its setter.
        /// </summary>
        [System.ComponentModel.Description("method AddComponent")]
        ICNHV2SetupProductComp AddComponent(ICNHV2SetupProduct product, double amount);

        [System.ComponentModel.Description("method RemoveAll")]
        void RemoveAll();
    }
}
