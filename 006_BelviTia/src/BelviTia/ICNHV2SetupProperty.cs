/*
 * Models one editable setup property as a type tag and an untyped value, both settable, unlike the
 * read-only ICNHV2Property.
 */
using System;

namespace BelviTia
{
    public interface ICNHV2SetupProperty
    {
        [System.ComponentModel.Description("Setup Property Type")]
        CNHV2PropertyType Type
        {
            get;

	        set;
        }

        [System.ComponentModel.Description("Setup Property Value")]
        object Value
        {
            get;

            [System.ComponentModel.Description("Value must be double, UInt32, Int32, or string")] 
            set;
        }
    }
}
