/*
 * Models a sample section as attributes, properties, a status and a collection of subsections,
 * plus a collection type that counts and indexes sections. Sections form a two-level tree, because
 * a subsection has the same members as a section but no child collection of its own.
 */
using System.Collections.Generic;
using System.Collections;

namespace BelviTia
{
    public interface ICNHV2SampleSection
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

        ICNHV2SampleSubSectionColl SampleSubSectionCollection
        {
	        get;
        }
    }

    public interface ICNHV2SampleSectionColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SampleSection this[int index]
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        /// <summary>
        /// The attributes give the indexer as 1-based and Entry as 0-based, so the first section is
        /// both this[1] and Entry(0), and in general this[i + 1] and Entry(i) name the same item.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SampleSection Entry(int index);
    }
}
