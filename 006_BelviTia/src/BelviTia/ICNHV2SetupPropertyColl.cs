/*
 * Models the setup property collection that cards, growers, farms, fields, operators, obstacles,
 * markers and tags expose. It is counted and indexed, searched by type, and grown by
 * NewSetupProperty.
 */
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupPropertyColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupProperty this[int index]
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupProperty Entry(int index);

        [System.ComponentModel.Description("Finds the Property in the collection if it exists")]
        bool IsPropertyInColl(CNHV2PropertyType type, ref ICNHV2SetupProperty foundObj);

        /// <summary>
        /// Takes no type or value. The new entry comes back through out, and its Type and Value are
        /// then set on that entry.
        /// </summary>
        [System.ComponentModel.Description("Create a new empty setup property in the collection")]
        void NewSetupProperty(out BelviTia.ICNHV2SetupProperty property);
    }
}
