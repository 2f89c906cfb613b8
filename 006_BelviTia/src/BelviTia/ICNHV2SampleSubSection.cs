/*
 * Models a sample subsection with the same attribute, property and status members as a section but
 * no child collection, making it the leaf of the section tree; the collection type counts and
 * indexes subsections.
 */
using System.Collections.Generic;
using System.Collections;

namespace BelviTia
{
    public interface ICNHV2SampleSubSection
    {
        ICNHV2AttributeColl AttributeCollection
        {
	        get;
        }

        ICNHV2PropertyColl PropertyCollection
        {
	        get;
        }

        CNHV2SectionStatus SectionStatus
        {
	        get;
        }
    }

    public interface ICNHV2SampleSubSectionColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SampleSubSection this[int index]
        {
	        get;
        }

        /// <summary>
        /// Per the attributes on these members, Entry(0) and this[1] both name the first
        /// subsection.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SampleSubSection Entry(int index);
    }
}
