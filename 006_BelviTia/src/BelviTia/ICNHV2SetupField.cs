/*
 * Models a setup field as a named area with a SUID, extra properties, tasks, a boundary,
 * prescriptions, guidance lines and variety zones. Each child is reached through a getter-only
 * member. Variety zones are produced by CreateVarietyZones, and further interfaces come from
 * GetAdditionalInterface as an untyped object.
 */
namespace BelviTia
{
    public interface ICNHV2SetupField
    {
        [System.ComponentModel.Description("Collection of additional field properties, if any")]
        ICNHV2SetupPropertyColl AdditionalSetupProperties
        {
	        get;
        }

        [System.ComponentModel.Description("Field SUID")]
        string SUID
        {
	        get;
        }

        [System.ComponentModel.Description("Field Name")]
        string Name
        {
            get;

	        set;
        }

        /// <summary>
        /// Per the attribute the area is in square metres, so values in other units must be
        /// converted before setting; for example, 2.5 hectares is set as 25000.
        /// </summary>
        [System.ComponentModel.Description("Field Area (m^2)")]
        double Area
        {
            get;

	        set;
        }

        [System.ComponentModel.Description("Collection of tasks linked to this setup field to be exported to this card")]
        ICNHV2SetupTaskColl SetupTaskCollection
        {
	        get;
        }	

        [System.ComponentModel.Description("property Boundary")]
        ICNHV2SetupBoundary SetupBoundary
        {
	        get;
        }

        [System.ComponentModel.Description("property PrescriptionCollection")]
        ICNHV2SetupPrescriptionColl SetupPrescriptionCollection
        {
	        get;
        }

        [System.ComponentModel.Description("property GuidanceCollection")]
        ICNHV2SetupGuidanceColl SetupGuidanceCollection
        {
	        get;
        }

        [System.ComponentModel.Description("method GetAdditionalInterface")]
        object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type);

        [System.ComponentModel.Description("property SetupVarietyZones")]
        ICNHV2SetupVarietyZones SetupVarietyZones
        {
	        get;
        }

        /// <summary>
        /// The arguments describe a grid by one corner, a cell width and height, and row and column
        /// counts, the same parameter list as NewGrid on a prescription.
        /// </summary>
        [System.ComponentModel.Description("method CreateVarietyZones")]
        ICNHV2SetupVarietyZones CreateVarietyZones(double corner_latitude, double corner_longitude, double cell_width, double cell_height, int num_rows, int num_columns);
    }
}
