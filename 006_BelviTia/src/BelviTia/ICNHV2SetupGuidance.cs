/*
 * Models a guidance line with creation and modification dates, swath layout values, a heading, a
 * point collection and a datum. Most values can be read and written, but DGPSType, SUID, the point
 * collection and the datum are read-only. A datum is produced by CreateDatum because Datum has no
 * setter.
 */
using System;

namespace BelviTia
{
    public interface ICNHV2SetupGuidance
    {
        [System.ComponentModel.Description("property CircleRadius")]
        double CircleRadius
        {
	        get;
            set;
        }

        /// <summary>
        /// DateCreated and DateModified are both settable and independent; no member here ties one
        /// to the other.
        /// </summary>
        [System.ComponentModel.Description("property DateCreated")]
        DateTime DateCreated
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property DateModified")]
        DateTime DateModified
        {
            get;
            set;
        }

        /// <summary>
        /// Getter only, unlike the swath and heading values, so the DGPS type cannot be changed
        /// through this interface.
        /// </summary>
        [System.ComponentModel.Description("property DGPSType")]
        CNHV2DGPSType DGPSType
        {
	        get;
        }

        [System.ComponentModel.Description("property Heading")]
        double Heading
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property Name")]
        string Name
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property NumberOfHeadlands")]
        int NumberOfHeadlands
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property RemarkDistance")]
        double RemarkDistance
        {
	        get;
            set;
        }	

        /// <summary>
        /// Getter only, so the point collection itself cannot be replaced through this interface.
        /// </summary>
        [System.ComponentModel.Description("property SpatialPointCollection")]
        ICNHV2SpatialPointColl SpatialPointCollection
        {
	        get;
        }

        [System.ComponentModel.Description("property SUID")]
        string SUID
        {
            get;
        }	

        [System.ComponentModel.Description("property SwathGroup")]
        string SwathGroup
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property SwathNumber")]
        int SwathNumber
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property SwathType")]
        CNHV2SwathType SwathType
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property SwathWidth")]
        double SwathWidth
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property MapTransformationType")]
        CNHV2MapTransformationType MapTransformationType
        {
	        get;
            set;
        }

        /// <summary>
        /// Read-only. CreateDatum returns a datum whose EPSG, reference date, date type and
        /// recorded flag all have setters.
        /// </summary>
        [System.ComponentModel.Description("property Datum")]
        ICNHV2SetupDatum Datum
        {
	        get;
        }

        [System.ComponentModel.Description("property CreateDatum")]
        ICNHV2SetupDatum CreateDatum();
    }
}
