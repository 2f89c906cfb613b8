/*
 * Models a datum as a numeric EPSG value, a reference date with its date type, and a recorded
 * flag; all four can be read and written.
 */
using System;

namespace BelviTia
{
    public interface ICNHV2SetupDatum
    {
        /// <summary>
        /// Typed double, so the value is stored and compared as a floating-point number.
        /// </summary>
        [System.ComponentModel.Description("property EPSG")]
        double EPSG
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property ReferenceDate")]
        DateTime ReferenceDate
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property ReferenceDateType")]
        CNHV2ReferenceDateType ReferenceDateType
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property IsRecorded")]
        bool IsRecorded
        {
	        get;
	        set;
        }
    }
}
