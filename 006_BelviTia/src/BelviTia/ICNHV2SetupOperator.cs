/*
 * Models an operator with a settable name, a read-only SUID, extra properties, and four display
 * settings for dates, decimals, units and time.
 */
namespace BelviTia
{
    public interface ICNHV2SetupOperator
    {
        [System.ComponentModel.Description("property AdditionalProperties")]
        ICNHV2SetupPropertyColl AdditionalProperties
        {
	        get;
        }

        [System.ComponentModel.Description("property Name")]
        string Name
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property SUID")]
        string SUID
        {
	        get;
        }

        /// <summary>
        /// All four format members are set-only, so callers can write these choices but cannot read
        /// them back through this interface.
        /// </summary>
        [System.ComponentModel.Description("property DateFormat")]
        CNHV2MonitorSetupDateFormat DateFormat
        {
	        set;
        }

        [System.ComponentModel.Description("property DecimalFormat")]
        CNHV2MonitorSetupDecimalFormat DecimalFormat
        {
	        set;
        }

        [System.ComponentModel.Description("property DisplayUnits")]
        CNHV2MonitorSetupDefaultUnits DefaultUnits
        {
	        set;
        }

        [System.ComponentModel.Description("property TimeFormat")]
        CNHV2MonitorSetupTimeFormat TimeFormat
        {
	        set;
        }
    }
}
