/*
 * Models a tag as a settable name, a read-only SUID and a collection of extra properties.
 */
namespace BelviTia
{
    public interface ICNHV2SetupTag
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
    }
}
