/*
 * Declares a read-only property, made of a type tag and an untyped value, and an enumerable
 * collection of them that supports counting, two kinds of indexed access and lookup by type.
 * Neither interface has a setter, so callers can only read properties through them.
 */
using System;
using System.Collections.Generic;
using BelviTia;
using System.ComponentModel;


namespace BelviTia
{
    [Description("ICNHV2Property Interface")]
    public interface ICNHV2Property
    {
        [Description("Property Type")]
        CNHV2PropertyType Type
        {
	        get;
        }

        /// <summary>
        /// The value is typed object, so callers test or cast its runtime type before using it.
        /// </summary>
        [Description("Property Value")]
        object Value
        {
	        get;
        }
    }

    public interface ICNHV2PropertyColl : System.Collections.IEnumerable
    {
        [Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Property this[int index]
        {
	        get;
        }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Property Entry(int index);

        /// <summary>
        /// Returns whether a property of the given type was found, and passes the match back
        /// through foundObj. Because foundObj is ref rather than out, callers must assign it,
        /// typically null, before the call.
        /// </summary>
        [Description("Finds the Property in the collection if it exists")]
        bool IsPropertyInColl(BelviTia.CNHV2PropertyType Type, ref ICNHV2Property foundObj);
    }
}
