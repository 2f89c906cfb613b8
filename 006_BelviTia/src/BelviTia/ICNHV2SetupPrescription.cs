/*
 * Models a prescription that carries a product SUID string, polygons made by NewPolygon, a grid
 * made by NewGrid, and attributes whose values are set by index through SetAttributeValue. Name,
 * product form, default rate and product SUID can be written, while SUID, creation date and
 * prescription type are read-only.
 */
using System;

namespace BelviTia
{
    public interface ICNHV2SetupPrescription
    {
        [System.ComponentModel.Description("property SUID")]
        string SUID
        {
	        get;
        }

        [System.ComponentModel.Description("property Name")]
        string Name
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property ProductForm")]
        CNHV2ProductForm ProductForm
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property SpatialPolygonCollection")]
        ICNHV2SpatialPolygonColl SpatialPolygonCollection
        {
	        get;
        }

        [System.ComponentModel.Description("property SetupAttributeCollection")]
        ICNHV2AttributeColl AttributeCollection
        {
	        get;
        }

        [System.ComponentModel.Description("property DateCreated")]
        DateTime DateCreated
        {
	        get;
        }

        [System.ComponentModel.Description("property DefaultApplicationRate")]
        double DefaultApplicationRate
        {
	        get;
	        set;
        }

        /// <summary>
        /// The application rate is the only argument, so each polygon receives its rate when it is
        /// created.
        /// </summary>
        [System.ComponentModel.Description("method NewPolygon")]
        ICNHV2SpatialPolygon NewPolygon(double application_rate);

        [System.ComponentModel.Description("property ProductSUID")]
        string ProductSUID
        {
	        get;
	        set;
        }
       
        /// <summary>
        /// No setter, so the type must be chosen at creation, for example through
        /// NewTypedPrescription on the collection.
        /// </summary>
        [System.ComponentModel.Description("property PrescriptionType")]
        CNHV2PrescriptionType PrescriptionType
        {
	        get;
        }

        [System.ComponentModel.Description("property SpatialGrid")]
        ICNHV2SpatialGrid SpatialGrid
        {
	        get;
        }

        [System.ComponentModel.Description("method NewGrid")]
        ICNHV2SpatialGrid NewGrid
        (
	        double corner_latitude, 
	        double corner_longitude, 
	        double cell_width, 
	        double cell_height, 
	        int num_rows, 
	        int num_columns
        );

        /// <summary>
        /// Takes an int index and a double, so attribute values set this way are always numeric.
        /// </summary>
        [System.ComponentModel.Description("method SetAttributeValue")]
        void SetAttributeValue(int index, double value);
    }
}
