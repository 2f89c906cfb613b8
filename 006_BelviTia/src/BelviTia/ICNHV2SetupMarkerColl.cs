/*
 * Models a marker collection that counts, indexes and creates markers, with or without a given
 * SUID. It finds markers by SUID only; there is no lookup by name.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupMarkerColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        /// <summary>
        /// Here the attributes give the indexer as 0-based and get_Entry as 1-based. That is the
        /// reverse of the grower and farm collections, so check each collection's attributes before
        /// indexing.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupMarker this[int Index]
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupMarker get_Entry(int Index);

        [System.ComponentModel.Description("Create a new empty setup marker in the collection")]
        void NewSetupMarker(out BelviTia.ICNHV2SetupMarker marker);

        [System.ComponentModel.Description("Create a new empty setup marker with specific suid in the collection")]
        void NewSetupMarker(out BelviTia.ICNHV2SetupMarker marker, string suid);

        [System.ComponentModel.Description("Finds the Attribute in the collection if it exists")]
        bool IsSetupMarkerInColl(ref string SUID, ref BelviTia.ICNHV2SetupMarker foundObj);
    }
}
