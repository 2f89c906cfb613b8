/*
 * Models a setup grower as a settable name, a read-only SUID and a collection of extra properties.
 */
namespace BelviTia
{
	public interface ICNHV2SetupGrower
	{
        [System.ComponentModel.Description("Farm Name")]
        ICNHV2SetupPropertyColl AdditionalProperties
        {
	        get;
        }

        [System.ComponentModel.Description("Setup Grower Name")]
        string Name
        {
            get;

            set;
        }

        [System.ComponentModel.Description("Setup Grower SUID")]
        string SUID
        {
	        get;
        }
    }
}
